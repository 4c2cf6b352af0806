using System.Collections.Generic;

namespace AnimationBaking
{
    /// <summary>
    /// A pool of reusable objects: ReserveObject hands out a node holding a free object (a new one
    /// when none is free), FreeAll takes every handed-out node back.
    /// </summary>
    public class T_84BBCC44<T> where T : new()
    {
        private readonly LinkedList<T> m_free = new LinkedList<T>();
        private readonly LinkedList<T> m_reserved = new LinkedList<T>();

        public LinkedListNode<T> ReserveObject()
        {
            LinkedListNode<T> node = m_free.First;
            if (node != null)
            {
                m_free.RemoveFirst();
            }
            else
            {
                node = new LinkedListNode<T>(new T());
            }
            m_reserved.AddLast(node);
            return node;
        }

        public void FreeAll()
        {
            while (m_reserved.First != null)
            {
                LinkedListNode<T> node = m_reserved.First;
                m_reserved.RemoveFirst();
                m_free.AddLast(node);
            }
        }
    }
}
