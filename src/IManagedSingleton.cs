/*
 * Interface requiring one OnResetSingleton method with no arguments and no result.
 */
using UnityEngine;

public interface IManagedSingleton
{
    void OnResetSingleton();
}
