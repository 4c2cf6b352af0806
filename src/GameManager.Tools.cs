using UnityEngine;

/// <summary>
/// The level tool's part of the central manager: the story-teller client (T_EBF865AC) with its camera
/// manager, camera navigator, picture-in-picture camera and manipulators, which the game's cameras and
/// sequences reach through PrototyperClient.s_instance, and, in the tool build, the tool's note display.
/// </summary>
public partial class GameManager
{
    /// <summary>
    /// The tool's note display; only the prototyping tool has one.
    /// </summary>
    public T_D9AB79CD m_toolUI;

    /// <summary>
    /// The note display first (the client's Start clears its notes), then the client.
    /// </summary>
    partial void CreateToolManagers()
    {
        if (IsTool())
        {
            m_toolUI = new T_D9AB79CD();
            m_toolUI.Start();
        }
        CreateStoryTellerClient();
    }

    /// <summary>
    /// The client's object is built inactive and woken last, because its Awake hands the PIP camera
    /// and the navigator to the camera manager, which reads the main camera. The main camera is the
    /// client's base camera; one is made when the scene has none. The manipulators are the handle
    /// views (Gizmos/<name>) and start hidden, as the client's Start leaves them. The aspect-ratio manager, which fits the client's cameras to the
    /// chosen ratio, sits beside it.
    /// </summary>
    private void CreateStoryTellerClient()
    {
        GameObject root = new GameObject("PrototyperClient");
        root.SetActive(false);
        MoveObjectToEntryScene(root);

        Camera mainCamera = Camera.main;
        if (mainCamera == null)
        {
            GameObject cameraObject = new GameObject("Main Camera");
            cameraObject.tag = "MainCamera";
            cameraObject.transform.SetParent(root.transform, false);
            mainCamera = cameraObject.AddComponent<Camera>();
        }

        PrototyperClient client = root.AddComponent<PrototyperClient>();
        client.m_storyTellerBaseCamera = mainCamera;
        client.m_pipCamera = CreateToolChild<Camera>(root, "PIPCamera", true);
        client.m_camNav = root.AddComponent<CameraMover>();
        client.m_translateManipulator = LoadToolChild<T_145450CB>(root, "TranslateManipulator");
        client.m_rotateManipulator = LoadToolChild<T_56946844>(root, "RotateManipulator");
        client.m_scaleManipulator = LoadToolChild<T_EAA6F03B>(root, "ScaleManipulator");
        root.AddComponent<AspectRatioMgr>();

        root.SetActive(true);
    }

    /// <summary>
    /// A handle built from its view: the handle and its parts (free, X, Y, Z), each part forwarding
    /// the mouse to the handle with its index.
    /// </summary>
    private static T LoadToolChild<T>(GameObject parent, string name) where T : Component
    {
        GameObject child = Object.Instantiate(GameObjectLibrary.GetGizmoPrefab(name), parent.transform, false);
        child.name = name;
        return child.GetComponent<T>();
    }

    private static T CreateToolChild<T>(GameObject parent, string name, bool active) where T : Component
    {
        GameObject child = new GameObject(name);
        child.SetActive(active);
        child.transform.SetParent(parent.transform, false);
        return child.AddComponent<T>();
    }
}
