using System;
using System.Collections.Generic;

namespace Selmetra.Fentetra.Lib.Marshalling
{
    /// <summary>
    /// Keeps one instance per key, made by the factory on first use. A null from the factory is
    /// returned as is and not kept, so the factory is asked again next time.
    /// </summary>
    public class Pool<TKey, TValue> where TValue : class
    {
        private readonly Func<TKey, TValue> factory;
        private readonly Dictionary<TKey, TValue> items = new();

        public Pool(Func<TKey, TValue> factory)
        {
            this.factory = factory;
        }

        public TValue Peek(TKey key)
        {
            if (items.TryGetValue(key, out var value))
                return value;
            value = factory(key);
            if (value != null)
                items[key] = value;
            return value;
        }

        /// <summary>
        /// Forgets the instance, so the next Peek of this key makes a fresh one.
        /// </summary>
        public void Remove(TKey key) => items.Remove(key);
    }
}
