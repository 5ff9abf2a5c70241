/*
 * A map that evicts in insertion order once the count passes capacity. Get returns the type's
 * default value for a missing key.
 */
using System.Collections.Generic;

/// <summary>
/// Keeps at most capacity entries; storing past the capacity drops the oldest entry.
/// </summary>
internal sealed class BoundedCache<TKey, TValue>
{
    private readonly int capacity;
    private readonly Dictionary<TKey, TValue> values = new Dictionary<TKey, TValue>();
    private readonly Queue<TKey> order = new Queue<TKey>();

    public BoundedCache(int capacity)
    {
        this.capacity = capacity;
    }

    public TValue Get(TKey key)
    {
        TValue value;
        values.TryGetValue(key, out value);
        return value;
    }

    public void Add(TKey key, TValue value)
    {
        // Re-adding a present key only replaces its value and keeps its queue place. With capacity
        // 2, adding a, b, a, c drops a.
        if (!values.ContainsKey(key))
            order.Enqueue(key);
        values[key] = value;
        if (order.Count > capacity)
            values.Remove(order.Dequeue());
    }
}
