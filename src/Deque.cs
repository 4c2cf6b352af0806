/*
 * Double-ended list over a LinkedList. Push and Enqueue add at the front and back, Pop and Dequeue
 * both remove from the front, and Peek and PeekQueue read the front and back. It therefore acts as
 * a stack through Push/Pop and a queue through Enqueue/Dequeue.
 */
using System.Collections.Generic;

public class Deque<T> {
  private System.Collections.Generic.LinkedList<T> m_items = new System.Collections.Generic.LinkedList<T>();

  public Deque() {
    this.m_items = new System.Collections.Generic.LinkedList<T>();
  }

  /// <summary>
  /// On an empty deque First and Last are null, so Peek, PeekQueue, Pop and Dequeue throw
  /// NullReferenceException.
  /// </summary>
  public T Peek() {
    return this.m_items.First.Value;
  }

  public T PeekQueue() {
    return this.m_items.Last.Value;
  }

  public T Pop() {
    T item = this.m_items.First.Value;
    this.m_items.RemoveFirst();
    return item;
  }

  public void Push(T item) {
    this.m_items.AddFirst(item);
  }

  public void Enqueue(T item) {
    this.m_items.AddLast(item);
  }

  public T Dequeue() {
    T item = this.m_items.First.Value;
    this.m_items.RemoveFirst();
    return item;
  }

  public int Count {
    get {
      return this.m_items.Count;
    }
  }
}
