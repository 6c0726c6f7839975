/*
 * String helpers for padding, blank and NUL handling, simple pluralization, control character
 * removal and conversion to SecureString.
 */
using System;
using System.Linq;
using System.Security;

namespace Selmetra.Fentetra.Lib.Platform.ClrTypes {
    public static class StringExt {

        /// <summary>
        /// Pads with spaces on the right up to width; longer strings are returned without
        /// truncation, e.g. "ab" with width 4 gives "ab  ".
        /// </summary>
        public static string AlignLeft( this string str, int width ) {
            while( str.Length < width ) {
                str += " ";
            }
            return str;
        }

        /// <summary>
        /// Pads on the left the same way: "ab" with width 4 gives "  ab".
        /// </summary>
        public static string AlignRight( this string str, int width ) {
            while( str.Length < width ) {
                str = " " + str;
            }
            return str;
        }

        /// <summary>
        /// null, empty and whitespace-only input all give null.
        /// </summary>
        public static string? NullIfWhiteSpace( this string str )
            => !string.IsNullOrWhiteSpace( str ) ? str : null;


        public static string EmptyIfNullOrWhiteSpace( this string str )
            => !string.IsNullOrWhiteSpace( str ) ? str : "";

        /// <summary>
        /// Strips only trailing NUL characters, e.g. "abc\0\0" becomes "abc"; NULs elsewhere stay.
        /// </summary>
        public static string TrimZerosRight( this string str ) {
            while( !string.IsNullOrEmpty( str ) &&
                   str.EndsWith( '\0' )
            ) {
                str = str.Substring( 0, str.Length - 1 );
            }
            return str;
        }

        /// <summary>
        /// Any count other than 1, including 0 and negatives, takes the plural form, which defaults
        /// to word + "s"; e.g. "box", 2, true, "boxes" gives "2 boxes".
        /// </summary>
        public static string Pluralize( this string word, int count, bool prependCount = false, string plural = null ) {
            string plural_;

            if( count == 1 ) {
                plural_ = word;
            }
            else {
                plural_ = plural is not null ? plural : word + "s";
            }

            if( prependCount ) {
                return $"{count} {plural_}";
            }
            return $"{plural_}";
        }

        /// <summary>
        /// Control characters are collected first, then each Replace removes every occurrence of
        /// that character; repeats in the array just find nothing left to remove.
        /// </summary>
        public static string RemoveControlCharacters( this string str ) {
            foreach( var ch in str.Where( char.IsControl ).ToArray() ) {
                str = str.Replace( $"{ch}", string.Empty );
            }

            return str;
        }

        /// <summary>
        /// The returned instance is not made read-only, so callers may still append to it.
        /// </summary>
        public static SecureString ToSecureString( this string str ) {
            var ss = new SecureString();

            foreach( var ch in str ) {
                ss.AppendChar( ch );
            }

            return ss;
        }
    }
}
