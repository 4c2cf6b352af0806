/*
 * Defers serialization callbacks. The worker thread stores each result with CallCallback, and
 * whichever thread calls Update later runs the callbacks in arrival order. Both methods lock the
 * same list.
 */
using System.Collections.Generic;
using System;

public static class AsyncSerializerCallbacks {
  /// <summary>
  /// Also serves as the lock object shared by CallCallback and Update.
  /// </summary>
  private static System.Collections.Generic.List<AsyncSerializerCallbacks.callbackEntry> s_pending = new System.Collections.Generic.List<AsyncSerializerCallbacks.callbackEntry>();
  private struct callbackEntry {
    private System.Action<AsyncSerializer.FinishedSerialization> m_callback;
    private AsyncSerializer.FinishedSerialization m_result;

    public callbackEntry(System.Action<AsyncSerializer.FinishedSerialization> callback, AsyncSerializer.FinishedSerialization result) {
      this.m_callback = callback;
      this.m_result = result;
    }
    /// <summary>
    /// A null callback is skipped, but Update still removes its entry.
    /// </summary>
    public void Call() {
      System.Action<AsyncSerializer.FinishedSerialization> callback = this.m_callback;
      if (callback == null)
        return;
      AsyncSerializer.FinishedSerialization result = this.m_result;
      callback.Invoke(result);
    }
  }

  public static void CallCallback(System.Action<AsyncSerializer.FinishedSerialization> callback, AsyncSerializer.FinishedSerialization result) {
    lock(AsyncSerializerCallbacks.s_pending) {
      AsyncSerializerCallbacks.s_pending.Add(new AsyncSerializerCallbacks.callbackEntry(callback, result));
    }
  }

  /// <summary>
  /// Holds the lock while callbacks run, so a worker calling CallCallback blocks until they finish.
  /// If all succeed, i ends at Count and everything is removed. If one throws at i, entries 0..i
  /// are removed, including the failing one, and the rest wait for the next Update. Example: with
  /// three pending and a throw at i = 1, two are removed and one remains.
  /// </summary>
  public static void Update() {
    lock(AsyncSerializerCallbacks.s_pending) {
      int i = 0;
      try {
        for (; i < AsyncSerializerCallbacks.s_pending.Count; ++i)
          AsyncSerializerCallbacks.s_pending[i].Call();
      } finally {
        AsyncSerializerCallbacks.s_pending.RemoveRange(0, System.Math.Min(i + 1, AsyncSerializerCallbacks.s_pending.Count));
      }
    }
  }
}
