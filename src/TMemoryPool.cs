using System.Collections.Generic;

//
// Pool of free objects. Allows recyling of objects and reduces garbage creation.
//
public class TMemoryPool<T>
{
    // private members
    private LinkedList<T> m_objectsInUse = new LinkedList<T>();
    /// <summary>
    /// Free objects are kept in their list nodes so reserving and freeing move nodes without
    /// allocating new ones.
    /// </summary>
    private Queue<LinkedListNode<T>> m_objectPool = new Queue<LinkedListNode<T>>();

    public LinkedList<T> ActiveObjects
    {
        get { return m_objectsInUse; }
    }

    // initialize pool with objects so garbage are not allocated, if the number of objects is known
    public void Init(int numObjects)
    {
        m_objectsInUse.Clear();
        m_objectPool.Clear();

        for (int ii = 0; ii < numObjects; ii++)
        {
            // Activator.CreateInstance needs a public parameterless constructor on T or it throws.
            T obj = (T)System.Activator.CreateInstance(typeof(T));
            LinkedListNode<T> objectNode = new LinkedListNode<T>(obj);
            m_objectPool.Enqueue(objectNode);
        }
    }

    // call this to obtain a new object
    public LinkedListNode<T> ReserveObject()
    {
        // An empty pool grows by one object, so the pool never refuses a request.
        if (m_objectPool.Count == 0)
        {
            // we ran out of objects
            // create a new one
            T obj = (T)System.Activator.CreateInstance(typeof(T));
            LinkedListNode<T> objectNode = new LinkedListNode<T>(obj);
            m_objectPool.Enqueue(objectNode);
        }

        LinkedListNode<T> returnNode = m_objectPool.Dequeue();
        // The returned node belongs to m_objectsInUse; pass that same node back to FreeObject.
        m_objectsInUse.AddLast(returnNode);

        return returnNode;
    }

    public int numFree {
        get { return m_objectPool.Count; }
    }

    // call this to obtain new or cached object (this will pull from the back of the object pool if there are no new objects)
    // acts as circular list when pool runs out of objects
    // (for components with additional allocations like additional textures, ui components)
    public LinkedListNode<T> ReserveObjectRecycle()
    {
        // With the pool empty this hands back the oldest in-use object, still holding its old
        // state, and moves it to the end; if nothing is in use either, First is null and
        // RemoveFirst throws.
        if (m_objectPool.Count == 0)
        {
            // we ran out of objects
            // recycle the least recently used object, requeue it
            LinkedListNode<T> min = m_objectsInUse.First;
            m_objectsInUse.RemoveFirst();
            m_objectsInUse.AddLast(min);
            return min;
        }

        LinkedListNode<T> returnNode = m_objectPool.Dequeue();
        m_objectsInUse.AddLast(returnNode);

        return returnNode;
    }

    // call this to free object (moves it into free object pool)
    public void FreeObject(LinkedListNode<T> objectNode) {
        // Remove throws if the node is not in this in-use list, so freeing a node twice or from
        // another pool fails here.
        m_objectsInUse.Remove(objectNode);
        m_objectPool.Enqueue(objectNode);
    }

    // call this to free all objects
    public void FreeAll() {
        // Moves each node rather than calling Clear, so the nodes and their objects are kept for
        // reuse.
        LinkedListNode<T> first = m_objectsInUse.First;
        while (first != null) {
            m_objectsInUse.RemoveFirst();
            m_objectPool.Enqueue(first);
            first = m_objectsInUse.First;
        }
    }

    // call this to destroy the pool (frees all objects and the pool itself)
    public void Destroy() {
        // Drops every node and object; the pool still works afterwards but allocates anew.
        m_objectsInUse.Clear();
        m_objectPool.Clear();
    }
}
