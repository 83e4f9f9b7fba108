/*
 * A two-level dictionary whose indexer creates a missing inner dictionary on read, with a lookup
 * that checks both keys at once.
 */
using System.Collections.Generic;
using UnityEngine;

public class MultiKeyDictionary<T1, T2, T3> : Dictionary<T1, Dictionary<T2, T3>> {

    /// <summary>
    /// Hides the base indexer, so the auto-creation only applies through a MultiKeyDictionary-typed
    /// reference, and this indexer has no setter.
    /// </summary>
    public new Dictionary<T2, T3> this[T1 key] {
        get {
            if (!ContainsKey(key))
                Add(key, new Dictionary<T2, T3>());

            Dictionary<T2, T3> item;
            TryGetValue(key, out item);

            return item;
        }
    }

    public bool ContainsKey(T1 key1, T2 key2) {
        Dictionary<T2, T3> item;
        TryGetValue(key1, out item);

        if (item == null)
            return false;

        return item.ContainsKey(key2);
    }
}
