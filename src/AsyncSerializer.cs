/// <summary>
/// Serializes editable data objects to JSON on a background worker and delivers the bytes through a
/// deferred callback. Serialize skips a null source or one whose original is already queued. It can
/// snapshot the source with a JSON round trip, then enqueues it and starts the worker if it is
/// idle. OnDoWork drains the queue and hands each status and byte array to
/// AsyncSerializerCallbacks. OnWorkCompleted either restarts the worker for late arrivals or clears
/// s_running. The queue and the running flag are shared across threads and guarded by s_lock.
/// </summary>
public static class AsyncSerializer {
  /// <summary>
  /// FIFO of pending entries; every read and write of it, on either thread, happens inside s_lock.
  /// </summary>
  private static System.Collections.Generic.Queue<AsyncSerializer.QueueEntry> s_queue = new System.Collections.Generic.Queue<AsyncSerializer.QueueEntry>();
  private static readonly object s_lock = new object();
  /// <summary>
  /// Created by the first InitWorker call and reused for every later run.
  /// </summary>
  private static System.ComponentModel.BackgroundWorker s_worker = null;
  /// <summary>
  /// Set when a run starts and cleared only by OnWorkCompleted on an empty queue, so Serialize
  /// never calls RunWorkerAsync on a busy worker (that call throws while a run is in progress).
  /// </summary>
  private static bool s_running = false;

  /// <summary>
  /// Returns false for a null source or one already waiting in the queue, true once an entry is
  /// queued; callback may be null.
  /// </summary>
  public static bool Serialize(BRAROTOR.EditableDataObject source, System.Action<AsyncSerializer.FinishedSerialization> callback = null, bool duplicate = true) {
    if (source == null)
      return false;
    lock(AsyncSerializer.s_lock) {
      // Matches by reference against each entry's original; an entry leaves the queue when the
      // worker dequeues it, so a source already being processed can be queued again.
      using (System.Collections.Generic.Queue<AsyncSerializer.QueueEntry>.Enumerator enumerator = AsyncSerializer.s_queue.GetEnumerator()) {
        while (enumerator.MoveNext()) {
          if ((object) enumerator.Current.Original() == (object) source)
            return false;
        }
      }
    }
    BRAROTOR.EditableDataObject copy;
    // With duplicate, the worker reads a copy taken here on the calling thread, so later edits to
    // source are not seen; without it the live source is read later on the worker thread.
    if (duplicate) {
      System.DateTime start = System.DateTime.Now;
      copy = AsyncSerializer.DeepCopy<BRAROTOR.EditableDataObject>(source);
      double elapsed = (System.DateTime.Now - start).TotalMilliseconds;
      UnityEngine.Debug.Log((object) string.Format("DN_AsyncSerializer took {0} miliseconds to duplicate the source object", (object) elapsed));
    } else
      copy = source;
    // The entry keeps the copy to serialize and the source only for the duplicate check above.
    AsyncSerializer.QueueEntry entry = new AsyncSerializer.QueueEntry(copy, source, callback);
    lock(AsyncSerializer.s_lock) {
      AsyncSerializer.s_queue.Enqueue(entry);
      AsyncSerializer.InitWorker();
      // A running worker picks up the new entry from its loop, or from the queue recheck made when
      // the run completes.
      if (!AsyncSerializer.s_running) {
        AsyncSerializer.s_worker.RunWorkerAsync();
        AsyncSerializer.s_running = true;
      }
    }
    return true;
  }

  /// <summary>
  /// Round-trips through JSON text, so the copy holds only what JsonSerializer writes and reads
  /// back.
  /// </summary>
  public static T DeepCopy<T>(T source) {
    return BRAROTOR.JsonSerializer.DeserializeJsonObject<T>(BRAROTOR.JsonSerializer.SerializeObject((object) source));
  }

  private static void InitWorker() {
    if (AsyncSerializer.s_worker != null)
      return;
    AsyncSerializer.s_worker = new System.ComponentModel.BackgroundWorker();
    AsyncSerializer.s_worker.WorkerSupportsCancellation = false;
    AsyncSerializer.s_worker.WorkerReportsProgress = false;
    AsyncSerializer.s_worker.DoWork += new System.ComponentModel.DoWorkEventHandler(AsyncSerializer.OnDoWork);
    AsyncSerializer.s_worker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(AsyncSerializer.OnWorkCompleted);
  }

  /// <summary>
  /// Re-reads the count after every entry, so entries enqueued during a run are handled in the same
  /// run.
  /// </summary>
  private static void OnDoWork(object sender, System.ComponentModel.DoWorkEventArgs e) {
    int remaining;
    lock(AsyncSerializer.s_lock) {
      remaining = AsyncSerializer.s_queue.Count;
    }
    while (remaining > 0) {
      AsyncSerializer.QueueEntry entry;
      lock(AsyncSerializer.s_lock) {
        // OnDoWork is the only place that dequeues, so a positive count read under the lock means
        // this Dequeue has an entry.
        entry = AsyncSerializer.s_queue.Dequeue();
      }
      entry.m_status = AsyncSerializer.eSerializationStatus.kProcessing;
      byte[] data;
      try {
        string serialized = BRAROTOR.JsonSerializer.SerializeObject((object) entry.m_objectToSerialize, T_30B8C6F6.eSerializeFormat.kStreamlined);
        // The JSON escapes any non-ASCII characters, so ASCII encoding keeps them.
        data = System.Text.Encoding.ASCII.GetBytes(serialized);
        entry.m_status = AsyncSerializer.eSerializationStatus.kSerialized;
      } catch (System.Exception) {
        data = (byte[]) null;
        entry.m_status = AsyncSerializer.eSerializationStatus.kFailed;
      }
      AsyncSerializer.FinishedSerialization result = new AsyncSerializer.FinishedSerialization(entry.m_status, data);
      // The callback is not invoked here on the worker thread; it waits in
      // AsyncSerializerCallbacks until Update runs it.
      AsyncSerializerCallbacks.CallCallback(entry.m_finishedCallback, result);
      lock(AsyncSerializer.s_lock) {
        remaining = AsyncSerializer.s_queue.Count;
      }
    }
  }

  /// <summary>
  /// Checked under s_lock to close a gap: if the loop read a count of 0 and Serialize then enqueued
  /// while s_running was still true, the count here is 1 and the worker restarts.
  /// </summary>
  private static void OnWorkCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e) {
    lock(AsyncSerializer.s_lock) {
      if (AsyncSerializer.s_queue.Count > 0)
        AsyncSerializer.s_worker.RunWorkerAsync();
      else
        AsyncSerializer.s_running = false;
    }
  }

  private class QueueEntry {
    private BRAROTOR.EditableDataObject m_original;
    public BRAROTOR.EditableDataObject m_objectToSerialize;
    public System.Action<AsyncSerializer.FinishedSerialization> m_finishedCallback;
    /// <summary>
    /// Moves from kNotProcessed to kProcessing, then to kSerialized or kFailed.
    /// </summary>
    public AsyncSerializer.eSerializationStatus m_status;

    public QueueEntry(BRAROTOR.EditableDataObject objectToSerialize, BRAROTOR.EditableDataObject original, System.Action<AsyncSerializer.FinishedSerialization> callback) {
      this.m_objectToSerialize = objectToSerialize;
      this.m_original = original;
      this.m_finishedCallback = callback;
      this.m_status = AsyncSerializer.eSerializationStatus.kNotProcessed;
    }

    public BRAROTOR.EditableDataObject Original() {
      return this.m_original;
    }
  }

  /// <summary>
  /// m_serializedData is null whenever the status is kFailed.
  /// </summary>
  public struct FinishedSerialization {
    public AsyncSerializer.eSerializationStatus m_serilizationStatus;
    public byte[] m_serializedData;

    public FinishedSerialization(AsyncSerializer.eSerializationStatus status, byte[] data) {
      this.m_serilizationStatus = status;
      this.m_serializedData = data;
    }
  }

  /// <summary>
  /// The in-progress and success states are 0 to 2; the failure states are negative.
  /// </summary>
  public enum eSerializationStatus {
    kNotProcessed,
    kProcessing,
    kSerialized,
    kFailed = -1,
    kNotInQueue = -2,
  }
}
