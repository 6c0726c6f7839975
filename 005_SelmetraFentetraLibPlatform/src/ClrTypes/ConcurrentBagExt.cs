/*
 * Adds each item of a sequence to a ConcurrentBag, one Add call per item.
 */
using System.Collections.Concurrent;

namespace Selmetra.Fentetra.Lib.Platform.ClrTypes;

public static class ConcurrentBagExt
{
    public static void AddRange<T>(this ConcurrentBag<T> bag, IEnumerable<T> items)
    {
        foreach (var i in items) bag.Add(i);
    }
}
