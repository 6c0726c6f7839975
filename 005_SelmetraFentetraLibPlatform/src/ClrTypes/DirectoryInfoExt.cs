/*
 * Path helpers for DirectoryInfo: building child file and directory objects, and testing ancestry
 * by walking up Parent links and comparing normalized names. Normalization lowercases the full
 * path and appends a trailing separator, so the ancestry test ignores case and "/a/b" and "/a/b/"
 * compare equal.
 */
using System;
using System.IO;

namespace Selmetra.Fentetra.Lib.Platform.ClrTypes {
    public static class DirectoryInfoExt {

        /// <summary>
        /// Path.Combine returns name unchanged when it is rooted, so an absolute name yields a path
        /// outside dir. Existence is checked only when throwIfNotFound is set.
        /// </summary>
        public static FileInfo File( this DirectoryInfo dir, string name, bool throwIfNotFound = false ) {
            var file = new FileInfo( Path.Combine( dir.FullName, name ) );
            if( throwIfNotFound && !file.Exists ) {
                throw new ArgumentException( $"file not found {file.FullName}", nameof( name ) );
            }

            return file;
        }

        public static DirectoryInfo Directory( this DirectoryInfo dir, string name, bool throwIfNotFound = false ) {
            var dir2 = new DirectoryInfo( Path.Combine( dir.FullName, name ) );
            if( throwIfNotFound && !dir2.Exists ) {
                throw new ArgumentException( $"directory not found {dir2.FullName}", nameof( name ) );
            }

            return dir2;
        }

        /// <summary>
        /// 
        /// On linux "/home/tmp" -> "/home/tmp/"
        /// </summary>
        /// <param name="dir"></param>
        /// <returns></returns>
        public static string FullNameNormalized( this DirectoryInfo dir ) {
            var full = dir.FullName.ToLower();

            if( !full.EndsWith( Path.DirectorySeparatorChar.ToString() ) ) {
                full += Path.DirectorySeparatorChar;
            }

            return full;
        }

        /// <summary>
        /// Swaps the arguments of IsSubdirectoryOf, so it also returns true when both name the same
        /// directory.
        /// </summary>
        public static bool IsParentDirectoryOf( this DirectoryInfo dir, DirectoryInfo other )
            => other.IsSubdirectoryOf( dir );

        /// <summary>
        /// The walk starts at dir itself, so a directory counts as a subdirectory of itself. The
        /// loop ends when Parent returns null at the root.
        /// </summary>
        public static bool IsSubdirectoryOf( this DirectoryInfo dir, DirectoryInfo other ) {
            var otherName = other.FullNameNormalized();

            for( var parent = dir; parent != null; parent = parent.Parent ) {
                var parentName = parent.FullNameNormalized();

                if( otherName == parentName ) {
                    return true;
                }
            }

            return false;
        }
    }
}
