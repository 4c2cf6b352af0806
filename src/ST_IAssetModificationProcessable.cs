/*
 * Interface with a single ProcessAssetModification method that takes and returns nothing.
 */
using UnityEngine;

public interface ST_IAssetModificationProcessable
{
    void ProcessAssetModification();
}
