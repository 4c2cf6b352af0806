using UnityEngine;

/// <summary>
/// Bounds of drawn objects, for framing them in the tool's camera.
/// </summary>
public static class StrokeMeshUtil
{
    /// <summary>
    /// The world box around every renderer of the object and its children; an object that draws
    /// nothing gives an empty box at its position.
    /// </summary>
    public static Bounds GetGameObjectAABB(GameObject obj)
    {
        Bounds bounds = new Bounds(obj.transform.position, Vector3.zero);
        bool found = false;
        foreach (Renderer renderer in obj.GetComponentsInChildren<Renderer>())
        {
            if (!found)
            {
                bounds = renderer.bounds;
                found = true;
            }
            else
            {
                bounds.Encapsulate(renderer.bounds);
            }
        }
        return bounds;
    }
}
