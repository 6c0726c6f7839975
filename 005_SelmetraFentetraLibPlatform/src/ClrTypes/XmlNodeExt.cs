/*
 * Reads integer values from the text of a named child element; the Get methods fall back to a
 * default.
 */
using System.Xml;

namespace Selmetra.Fentetra.Lib.Platform.ClrTypes {
    public static class XmlNodeExt {
        public static int GetInt( this XmlNode node, string name, int defaultValue = 0 )
            => TryGetInt( node, name, out var val ) ? val : defaultValue;

        /// <summary>
        /// The indexer finds the first child element called name. A missing element gives false and
        /// 0. Text that fails int.TryParse, such as "abc", also gives false, so GetInt returns
        /// defaultValue in both cases.
        /// </summary>
        public static bool TryGetInt( this XmlNode node, string name, out int value ) {
            var txt = node[name]?.InnerText;
            if( txt != null )
                return int.TryParse( txt, out value );

            value = 0;
            return false;
        }

        /// <summary>
        /// Follows the same pattern for long, through TryGetLong.
        /// </summary>
        public static long GetLong( this XmlNode node, string name, long defaultValue = 0L )
            => TryGetLong( node, name, out var val ) ? val : defaultValue;

        public static bool TryGetLong( this XmlNode node, string name, out long value ) {
            var txt = node[name]?.InnerText;
            if( txt != null )
                return long.TryParse( txt, out value );

            value = 0;
            return false;
        }
    }
}
