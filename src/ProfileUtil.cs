/*
 * Static profiling entry points whose bodies are empty, so every call does nothing whatever label,
 * id or memory flag it gets.
 */
using UnityEngine;
/// <summary>
/// Tweakables for profiling...
/// </summary>
public class ProfileUtil : MonoBehaviour
{
    //------------static functions
    //-----------------------

    //-start
    public static void StartProfile(string label, bool memory = true)
    {
    }
    public static void StartCumulativeProfile(string label, string profileId, bool memory = true)
    {
    }
    public static void StartLongTermProfile(string label)
    {
    }
    //-end
    public static void EndProfile(string label)
    {
    }

    public static void InitializeSettings() {
    }
}
