using System.Collections.Generic;

/// <summary>
/// Keeps items for reuse: New gives back a stored item, or null when none is stored.
/// </summary>
public class Pool<T> where T : class
{
    private Stack<T> items = new Stack<T>();

    public T New()
    {
        return items.Count > 0 ? items.Pop() : null;
    }

    /// <summary>
    /// An item already stored is not stored twice.
    /// </summary>
    public void Store(T item)
    {
        if (!items.Contains(item))
        {
            items.Push(item);
        }
    }
}
