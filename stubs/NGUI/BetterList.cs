// Stand-in for NGUI's BetterList<T>: a list over a public array (buffer) with its used length (size).
using System;

public class BetterList<T>
{
    public T[] buffer;
    public int size;

    public T this[int i]
    {
        get { return buffer[i]; }
        set { buffer[i] = value; }
    }

    /// <summary>Adds at the end, growing the array (doubling, at least 32) when it is full.</summary>
    public void Add(T item)
    {
        if (buffer == null || size == buffer.Length)
        {
            T[] bigger = new T[buffer == null ? 32 : Math.Max(buffer.Length << 1, 32)];
            if (buffer != null && size > 0) Array.Copy(buffer, bigger, size);
            buffer = bigger;
        }
        buffer[size++] = item;
    }

    /// <summary>Empties the list and keeps the array for reuse.</summary>
    public void Clear() { size = 0; }
}
