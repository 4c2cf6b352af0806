/*
 * Generic pool that keeps objects in use in a linked list and idle ones in a stack. ReserveObject
 * moves an idle object to the active list, creating one with Activator when none is idle.
 * FreeObject and FreeAll move objects back, and Destroy forgets both sets. T needs a parameterless
 * constructor, and reused objects are handed out without any reset.
 */
using System;
using System.Collections.Generic;

public class ObjectPool<T> {
  private System.Collections.Generic.LinkedList<T> m_active = new System.Collections.Generic.LinkedList<T>();
  private System.Collections.Generic.Stack<T> m_free = new System.Collections.Generic.Stack<T>();
  /// <summary>
  /// The live list itself; changing it directly bypasses the pool's bookkeeping.
  /// </summary>
  public System.Collections.Generic.LinkedList<T> ActiveObjects {
    get {
      return this.m_active;
    }
  }
  /// <summary>
  /// Discards all tracked objects and pre-creates count idle ones.
  /// </summary>
  public void Init(int count) {
    this.m_active.Clear();
    this.m_free.Clear();
    for (int i = 0; i < count; ++i)
      this.m_free.Push((T) System.Activator.CreateInstance(typeof (T)));
  }
  /// <summary>
  /// The stack hands back the most recently freed object first.
  /// </summary>
  public T ReserveObject() {
    if (this.m_free.Count == 0)
      this.m_free.Push((T) System.Activator.CreateInstance(typeof (T)));
    T item = this.m_free.Pop();
    this.m_active.AddLast(item);
    return item;
  }
  public void FreeObject(T item) {
    // Contains and Remove are linear and compare with Equals; an object not in the active list is
    // only logged through T_EE003B9D.LogError.
    if (this.m_active.Contains(item)) {
      this.m_active.Remove(item);
      this.m_free.Push(item);
    } else
      T_EE003B9D.LogError("CObjectPool - trying to free an object that is not contained in this pool!");
  }
  /// <summary>
  /// Pushes in active-list order, so the last active object ends up on top of the stack.
  /// </summary>
  public void FreeAll() {
    System.Collections.Generic.LinkedListNode<T> node = this.m_active.First;
    while (node != null) {
      this.m_active.RemoveFirst();
      this.m_free.Push(node.Value);
      node = this.m_active.First;
    }
  }
  public void Destroy() {
    this.m_active.Clear();
    this.m_free.Clear();
  }
}
