/*
 * Keeps one restore callback and integer value per GameObject name, in a working list and in a
 * checkpoint snapshot. LogEvent records or overwrites the working entry. PerformCheckpoint copies
 * the working list into the snapshot. LoadLastCheckpoint calls each snapshot callback with its
 * saved value and then rolls the working list back to match. Both lists are static and persist
 * until OnLevelUnload clears them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CheckpointEventLog
{
    /// <summary>
    /// Cloned snapshot taken by the last PerformCheckpoint.
    /// </summary>
    public static List<LogEntry> s_checkpointLogEntries = new List<LogEntry>();
    /// <summary>
    /// Latest entries; LogEvent adds at most one entry per object name.
    /// </summary>
    public static List<LogEntry> s_currentEntryValues = new List<LogEntry>();

    public class LogEntry
    {
        public string objectID;
        public int value;
        public Action<int> callback;

        public LogEntry()
        {
            callback = null;
            objectID = string.Empty;
            value = 0;
        }

        public void RestoreLog()
        {
            if (callback != null)
            {
                callback(value);
            }
        }

        public LogEntry Clone()
        {
            // Clone needs a non-null callback, because calling Clone on a null callback throws.
            return new LogEntry() { objectID = this.objectID, callback = this.callback.Clone() as Action<int>, value = this.value };
        }
    }

    public static void LogEvent(GameObject source, Action<int> callback, int value)
    {
        // Entries are keyed by name, so two objects with the same name share one entry.
        string objectID = source.name;
        for (int i = 0; i < s_currentEntryValues.Count; i++)
        {
            if (s_currentEntryValues[i].objectID.Equals(objectID))
            {
                // Setting the callback to null before adding replaces it, so each entry holds a
                // single callback.
                s_currentEntryValues[i].callback = null;
                s_currentEntryValues[i].callback += callback;
                s_currentEntryValues[i].value = value;
                return;
            }
        }

        LogEntry entry = new LogEntry();
        entry.objectID = objectID;
        entry.callback += callback;
        entry.value = value;
        s_currentEntryValues.Add(entry);
    }

    public static void TryRemoveEventLogs(GameObject source)
    {
        string objectID = source.name;
        for (int i = 0; i < s_currentEntryValues.Count; i++)
        {
            if (s_currentEntryValues[i].objectID.Equals(objectID))
            {
                // Only the first match in each list is removed.
                s_currentEntryValues.RemoveAt(i);
                break;
            }
        }

        for (int i = 0; i < s_checkpointLogEntries.Count; i++)
        {
            if (s_checkpointLogEntries[i].objectID.Equals(objectID))
            {
                s_checkpointLogEntries.RemoveAt(i);
                break;
            }
        }
    }

    public static void PerformCheckpoint()
    {
        // The snapshot holds clones, so later LogEvent updates to working entries leave it
        // unchanged.
        s_checkpointLogEntries.Clear();
        for (int i = 0; i < s_currentEntryValues.Count; i++)
        {
            s_checkpointLogEntries.Add(s_currentEntryValues[i].Clone());
        }
    }

    public static void LoadLastCheckpoint()
    {
        for (int i = 0; i < s_checkpointLogEntries.Count; i++)
        {
            s_checkpointLogEntries[i].RestoreLog();
        }

        // The loop walks backwards so that RemoveAt skips no entry. Entries logged after the
        // checkpoint are dropped, and entries only in the snapshot are not re-added. For example,
        // a working list of A=3 and B=1 with a snapshot of A=2 becomes A=2 alone.
        for (int i = s_currentEntryValues.Count - 1; i >= 0; i--)
        {
            bool found = false;
            for (int j = s_checkpointLogEntries.Count - 1; j >= 0; j--)
            {
                if (s_checkpointLogEntries[j].objectID.Equals(s_currentEntryValues[i].objectID))
                {
                    s_currentEntryValues[i].value = s_checkpointLogEntries[j].value;
                    s_currentEntryValues[i].callback = s_checkpointLogEntries[j].callback.Clone() as Action<int>;
                    found = true;
                    break;
                }
            }

            if (!found)
            {
                s_currentEntryValues.RemoveAt(i);
            }
        }
    }

    public static void OnLevelUnload()
    {
        s_checkpointLogEntries.Clear();
        s_currentEntryValues.Clear();
    }
}
