/*
 * Adds each value to the set; values already present are ignored, because HashSet.Add just returns
 * false for them.
 */
using System.Collections.Generic;

namespace Selmetra.Fentetra.Lib.Platform.ClrTypes {
public static class HashSetExt {
    public static void AddRange<T>( this HashSet<T> hashSet, IEnumerable<T> values ) {
        foreach( var value in values ) {
            hashSet.Add( value );
        }
    }
}
}
