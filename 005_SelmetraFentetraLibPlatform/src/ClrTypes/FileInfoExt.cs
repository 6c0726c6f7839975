/*
 * Helpers for FileInfo: path comparison, move and copy that wrap failures with both paths, and a
 * parent-directory test built on DirectoryInfoExt.IsSubdirectoryOf.
 */
using System;
using System.IO;

namespace Selmetra.Fentetra.Lib.Platform.ClrTypes {
    public static class FileInfoExt {

        /// <summary>
        /// Compares FullName with path exactly as given, so a relative path never matches, even
        /// when it names the same file.
        /// </summary>
        public static bool HasPath( this FileInfo file, string path, bool ignoreCase = true ) {
            return string.Equals( file.FullName, path, ignoreCase ? StringComparison.CurrentCultureIgnoreCase : StringComparison.CurrentCulture );
        }

        /// <summary>
        /// Any failure, including an existing destination, is rethrown as a plain Exception whose
        /// message names both paths, with the original kept as InnerException.
        /// </summary>
        public static void MoveTo( this FileInfo src, FileInfo dst ) {
            try {
                File.Move( src.FullName, dst.FullName );
            }
            catch( Exception e ) {
                throw new Exception( $"Can't move {src.FullName} to {dst.FullName}", e );
            }
        }

        public static void CopyTo( this FileInfo src, FileInfo dst ) {
            try {
                File.Copy( src.FullName, dst.FullName );
            }
            catch( Exception e ) {
                throw new Exception( $"Can't copy {src.FullName} to {dst.FullName}", e );
            }
        }

        /// <summary>
        /// The ancestry test ignores case, and a file directly inside dir counts, because the
        /// file's own directory is tested first.
        /// </summary>
        public static bool HasParentDir( this FileInfo file, DirectoryInfo dir ) {
            return file.Directory.IsSubdirectoryOf( dir );
        }
    }
}
