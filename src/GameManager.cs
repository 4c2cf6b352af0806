using UnityEngine;

/// <summary>
/// The game's central manager, the boot component of the first scene.
/// </summary>
public class GameManager : MonoBehaviour
{
    public static GameManager Instance { get; private set; }

    /// <summary>
    /// The entry scene stays loaded while levels come and go: an object moved there (as a root
    /// object when detach is set) survives level loads.
    /// </summary>
    public static void MoveObjectToEntryScene(GameObject go, bool detach = false)
    {
        if (detach)
        {
            go.transform.SetParent(null, true);
        }
        DontDestroyOnLoad(go.transform.root.gameObject);
    }

    void Awake()
    {
        Instance = this;
    }
}
