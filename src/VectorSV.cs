using System.Collections.Generic;

/// <summary>
/// A growable list of items (the 3D interface camera keeps its interface blockers in one).
/// </summary>
public class VectorSV<T>
{
    private readonly List<T> m_items = new List<T>();

    public bool Contains(T item)
    {
        return m_items.Contains(item);
    }

    public void Clear()
    {
        m_items.Clear();
    }
}
