/*
 * Replaces only the first element equal to what, by the equality IndexOf uses, in place; e.g. [a,
 * b, a] with what=a and with=c becomes [c, b, a]. Nothing happens when what is absent.
 */
using System;
using System.Collections.Generic;

namespace Selmetra.Fentetra.Lib.Platform.ClrTypes {
    public static class ListExt {
        public static void Replace<T>( this List<T> list, T what, T with ) {
            var index = list.IndexOf( what );
            if( index >= 0 ) {
                list.RemoveAt( index );
                list.Insert( index, with );
            }
        }
    }
}
