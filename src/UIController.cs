/*
 * Creates and keeps the single UI controller, which owns the UI root, the UI cameras and the modal
 * popup. Create builds it once. It either instantiates the root and 3D camera prefabs from
 * Resources and loads the windows, or finds the root already in the scene and loads the UI scene.
 * SetupUIRoot then moves the root to the entry scene, finds its camera and works out the
 * full-screen scale. The popup methods pass through m_popup, some fetching it from the window
 * manager on first use, and open the "ModalPopup" window before filling it. OnResetSingleton
 * clears the instance so Create can build anew.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class UIController : IManagedSingleton
{
  
  private static UIController s_singleton;

  public static UICamera s_uiCamera;
  public static Vector2 s_currentScreenRes;
  public static UICamera s_ui3DUICamera;
  public static Camera s_uiCamera3D;
  public static UI3DCamera s_ui3DCamera;
  
  /// <summary>
  /// Stays zero until SetupUIRoot finds the root's "Camera" child, so ActiveWidth reads it as zero
  /// before then.
  /// </summary>
  private Vector3 m_fullScreenScale = Vector3.zero;

  //  UIRoot Root
  public GameObject m_root;
  public ModalPopup m_popup;

  public static UIController Singleton
  {
    get
    {
      return s_singleton;
    }
  }

  public Vector3 FullScreenScale
  {
    get
    {
      return m_fullScreenScale;
    }
  }

  public Vector2 NativeResolution
  {
    get
    {
      Vector2 nativeRes = Vector2.one;
    
      return nativeRes;
    }
  }

  /// <summary>
  /// Reads the root through Singleton rather than this instance, so it needs Create to have run.
  /// </summary>
  public int ActiveHeight
  {
    get
    {
      return (int) Singleton.m_root.GetComponent<UIRoot>().activeHeight;
    }
  }

  /// <summary>
  /// Scales the active height by the full-screen aspect; for example, a scale of 1920x1080 and an
  /// active height of 720 give 1280.
  /// </summary>
  public int ActiveWidth
  {
    get
    {
      return (int) (FullScreenScale.x / FullScreenScale.y * this.ActiveHeight);
    }
  }

  /// <summary>
  /// Null until SetupUIRoot has found the root's camera, or after OnResetSingleton.
  /// </summary>
  public static Camera CameraComponent
  {
    get
    {
      if (s_uiCamera != null)
      {
        return s_uiCamera.GetComponent<Camera>();
      }

      return null;
    }
  }

  /// <summary>
  /// A second call does nothing, even with a different useScene; the first call's mode holds until
  /// the singleton is reset.
  /// </summary>
  public static void Create(bool useScene)
  {
    if (s_singleton != null)
    {
      return;
    }
  
    s_singleton = new UIController();
    s_singleton.Init(useScene);
  
    SingletonManager.RegisterSingleton(s_singleton);
  }

  /// <summary>
  /// Only the instance and the 2D UI camera are cleared; the 3D camera fields and the screen
  /// resolution keep their values.
  /// </summary>
  void IManagedSingleton.OnResetSingleton()
  {
    s_singleton = null;
    s_uiCamera = null;
  }

  private void Init(bool useScene)
  {
    if (useScene == false)
    {
      GameObject rootPrefab = (GameObject)Resources.Load("UI/UIRoot");
  
      if (rootPrefab != null)
      {
        m_root = (GameObject) GameObject.Instantiate((GameObject)rootPrefab);
  
        this.SetupUIRoot();
      }

      GameObject cameraPrefab = (GameObject)Resources.Load("UI/UI3DCamera");
      if (cameraPrefab != null)
      {
        GameObject.Instantiate((GameObject)cameraPrefab);
      }

      WindowManager.Load();
    }
    else
    {
      // s_singleton was assigned in Create before Init ran, so this subscribes the instance being
      // set up; SceneLoaded then removes itself, so it answers only one scene load.
      WindowManager.s_uiSceneLoaded += s_singleton.SceneLoaded;

      m_root = GameObject.Find("UIRoot");
      this.SetupUIRoot();
  
      WindowManager.LoadScene("UIScene", true);
    }
  }

  public void SceneLoaded()
  {
    WindowManager.s_uiSceneLoaded -= this.SceneLoaded;
  }

  public void SetupUIRoot()
  {
    if (m_root != null)
    {
      SceneUtils.MoveObjectToEntryScene(m_root, true);

      // FindChild looks for a child named "Camera" directly under the root; without it the cameras
      // and scale are left unset.
      Transform cameraTransform = m_root.transform.FindChild("Camera");
      if (cameraTransform != null)
      {
        s_uiCamera = cameraTransform.GetComponent<UICamera>();

        Vector2 nativeRes = this.NativeResolution;
        if (nativeRes != Vector2.one)
        {
          float aspectRatio = CameraComponent.aspect / (nativeRes.x / nativeRes.y);
          s_currentScreenRes.x = (aspectRatio * nativeRes.x);
          s_currentScreenRes.y = (nativeRes.y);

          m_fullScreenScale = new Vector3(s_currentScreenRes.x, s_currentScreenRes.y, 1f);
        }
        else
        {
          // The scale becomes the screen size in pixels times the root's pixel size adjustment.
          // For example, 1920x1080 with an adjustment of 1 gives (1920, 1080, 0), because this
          // constructor leaves z at zero.
          m_fullScreenScale = new Vector3((float) Screen.width, (float) Screen.height);
          if (m_root != null)
          {
              m_fullScreenScale *= UIRoot.GetPixelSizeAdjustment(m_root);
          }
        }
      }
    }
  }

  /// <summary>
  /// GetComponentInChildren also checks the camera's own object, then its children, and takes the
  /// first match of each type.
  /// </summary>
  public static void SetupUI3DCamera(UI3DCamera camera)
  {
    s_ui3DCamera = camera;
    s_ui3DUICamera = camera.GetComponentInChildren<UICamera>();
    s_uiCamera3D = camera.GetComponentInChildren<Camera>(); 
  }
  
  public void SetPopup(ModalPopup popup)
  {
    m_popup = popup;
  }
  
  public void InitPopup()
  {
    m_popup = WindowManager.Singleton.GetWindow<ModalPopup>("ModalPopup");
  }
  
  /// <summary>
  /// Unlike EnablePopup, this does not fetch the popup, so it does nothing until SetPopup,
  /// InitPopup or an EnablePopup call has set m_popup.
  /// </summary>
  public void EnableLoadingUI()
  {
    DebugLog.Msg("Enable Loading UI");
    
    if (m_popup != null)
    {
      // Background darkening is off only while the window opens, then set to true whatever it was
      // before.
      m_popup.m_darkenBackground = false;
      WindowManager.Singleton.OpenWindow("ModalPopup", false);
      m_popup.m_darkenBackground = true;
      m_popup.EnableLoadingUI();
    }
  }

  public void EnableWaitingUI(bool enable = true)
  {
    DebugLog.Msg("Enable Waiting UI");
    
    if (m_popup != null)
    {
      m_popup.m_darkenBackground = false;
      WindowManager.Singleton.OpenWindow("ModalPopup", false);
      m_popup.m_darkenBackground = true;
      m_popup.EnableWaitingUI(enable);
    }
  }

  public bool PopupEnabled()
  {
    if (m_popup != null)
    {
      return m_popup.IsActive();
    }
    return false;
  }

  public void EnablePopup()
  {
    WindowManager.Singleton.OpenWindow("ModalPopup", false);
  }
  
  public void EnablePopup(string title, string message, string confirmText, System.Action onConfirm, eGameInput confirmInput = eGameInput.kMenuSelect)
  {
    this.EnablePopup(title, message, confirmText, string.Empty, onConfirm, null, confirmInput, eGameInput.kMenuBack);
  }

  public void EnableLocalizedPopup(string titleKey, string messageKey, string confirmKey, System.Action onConfirm, eGameInput confirmInput = eGameInput.kMenuSelect)
  {
    EnablePopup(Localization.Get(titleKey), Localization.Get(messageKey), Localization.Get(confirmKey), string.Empty, onConfirm, null, confirmInput, eGameInput.kMenuBack);
  }

  public void EnableLocalizedPopup(string titleKey, string messageKey, string confirmKey = "", string cancelKey = "", System.Action onConfirm = null, System.Action onCancel = null, eGameInput confirmInput = eGameInput.kMenuSelect, eGameInput cancelInput = eGameInput.kMenuBack, bool overrideButtons = false, System.Action onClose = null, bool keepOpen = false)
  {
    this.EnablePopup(Localization.Get(titleKey), Localization.Get(messageKey), Localization.Get(confirmKey), Localization.Get(cancelKey), onConfirm, onCancel, confirmInput, cancelInput, overrideButtons, onClose, keepOpen);
  }

  /// <summary>
  /// Fetches the popup on first use, puts it in two-button mode, opens its window, then hands over
  /// the text, callbacks and inputs.
  /// </summary>
  public void EnablePopup(string title, string message, string confirmText = "", string cancelText = "", System.Action onConfirm = null, System.Action onCancel = null, eGameInput confirmInput = eGameInput.kMenuSelect, eGameInput cancelInput = eGameInput.kMenuBack, bool overrideButtons = false, System.Action onClose = null, bool keepOpen = false)
  {
    if (m_popup == null)
    {
      this.InitPopup();
    }

    if (m_popup != null)
    {
      m_popup.Mode = ModalPopup.PopupMode.k2Buttons;
      WindowManager.Singleton.OpenWindow("ModalPopup", false);
      m_popup.EnablePopup(title, message, confirmText, cancelText, onConfirm, onCancel, confirmInput, cancelInput, overrideButtons, onClose, keepOpen);
    }
  }

  /// <summary>
  /// Fills the popup like EnablePopup but never opens its window, so the content changes while the
  /// window stays as it is.
  /// </summary>
  public void SetupPopup(string title, string message, string confirmText = "", string cancelText = "", System.Action onConfirm = null, System.Action onCancel = null, eGameInput confirmInput = eGameInput.kMenuSelect, eGameInput cancelInput = eGameInput.kMenuBack, bool overrideButtons = false, System.Action onClose = null, bool keepOpen = false)
  {
    if (m_popup == null)
    {
      this.InitPopup();
    }
    
    if (m_popup != null)
    {
      m_popup.Mode = ModalPopup.PopupMode.k2Buttons;
      m_popup.EnablePopup(title, message, confirmText, cancelText, onConfirm, onCancel, confirmInput, cancelInput, overrideButtons, onClose, keepOpen);
    }
  }

  public void DisableWaitingUI()
  {
    if (m_popup != null)
    {
      m_popup.DisableWaitingUI();
    }
  }
  
  public void DisablePopup()
  {
    if (m_popup != null)
    {
      m_popup.CloseWindow();
    }
  }

  public bool IsModalActive()
  {
    if (m_popup == null)
    {
      return false;
    }
    
    return m_popup.IsActive();
  }

  public bool IsPopupActive()
  {
    if (m_popup != null)
    {
      return m_popup.IsPopupActive();
    }
    return false;
  }
  
  public bool IsLoadingActive()
  {
    if (m_popup != null)
    {
      return m_popup.IsLoadingActive();
    }
    return false;
  }

  public bool IsWaitingActive()
  {
    if (m_popup != null)
    {
      return m_popup.IsWaitingActive();
    }
    return false;
  }

  /// <summary>
  /// Only a child named "Highlight" is shown or hidden; a button without one is left unchanged.
  /// </summary>
  public static void ShowHighlight(GameObject button, bool show)
  {
    Transform highlight = button.transform.FindChild("Highlight");
    if (highlight != null)
    {
      highlight.gameObject.SetActive(show);
    }
  }

  /// <summary>
  /// A transform without a UIButton is left as it is.
  /// </summary>
  public static void EnableButton(Transform buttonTransform, bool enable)
  {
    UIButton button = buttonTransform.GetComponent<UIButton>();
    if (button != null)
    {
      button.isEnabled = enable;
      return;
    }
  }

  /// <summary>
  /// The 3D UI camera follows the root's new state, so SetupUI3DCamera must have run before this is
  /// called.
  /// </summary>
  public void ToggleUI()
  {
    bool active = !m_root.activeSelf;
    m_root.SetActive(active);
    UIController.s_ui3DUICamera.enabled = active;
  }

}
