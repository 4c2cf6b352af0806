/*
 * Keeps one persistent manager for UI windows: windows are registered by name, loaded on demand
 * through AssetManager, and opened onto a stack of window sets where only the top set counts as
 * open. Opening a modal window starts a new set, and closing a modal or the last window of a set
 * drops that set and reactivates the one below it. After each change to the top set,
 * ActiveWindowsChanged recomputes the main window's z, darkened background, fallthrough collider,
 * cursor, input acceptance and pause blocking, mostly by scanning the top set from its topmost
 * window down. Panel depth and z position are derived from a window's position in its set.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Singleton component: Awake keeps the first instance in s_windowManager and destroys any later
/// copy.
/// </summary>
public class WindowManager : MonoBehaviour
{
	/// <summary>
	/// Panel-depth step between stacked windows; NextDepth adds it to the current window's depth
	/// and RefreshWindowDepths multiplies it by a window's index in its set.
	/// </summary>
	public static int c_depthPerWindow = Native.dll.dg.dllf_87_0(224, 52, 9, 231, 890f, 231, 2353.8, 2353.8, 25d, 2353.8, 52, 193, 60, 1297.8f, 103, 206, 3610.6f, 890f, 52, 2353.8, 2466.2f, 520.4, 3586.6f, 3610.6f, 173, 3610.6f, 1297.8f, 1297.8f, 127, 2353.8, 231, 103, 224, 52, 2466.2f, 52, 127, 52, 60, 218, 3610.6f, 52, 193, 193, 193, 218, 2466.2f, 206, 224, 218, 9, 2466.2f, 218, 127, 2353.8, 231, 3586.6f, 60, 1297.8f, 218, 231, 2353.8, 231, 9, 127, 224, 60, 231, 231, 890f, 890f, 1684.4, 60, 218, 1297.8f, 193, 173, 103, 9, 9);
	private bool m_pauseBlocked;
	/// <summary>
	/// Z step per window within a set; with -10, index 2 gets its base z minus 20 in
	/// RefreshWindowDepths, and NextZDepth for a set of three windows is -30.
	/// </summary>
	public static float c_zDepthPerWindow = -10f;
	/// <summary>
	/// Keyed by GameObject name with "(Clone)" stripped; an entry can hold a null or destroyed
	/// window, which OpenWindowInternal answers with a reload.
	/// </summary>
	private Dictionary<string, UIWindow> m_windows = new Dictionary<string, UIWindow>();
	/// <summary>
	/// Each list is one window set, ordered bottom to top with the current window last; sets below
	/// the top stay inactive until OpenPrevWindowSet reactivates them.
	/// </summary>
	private Stack<List<UIWindow>> m_windowStack = new Stack<List<UIWindow>>();
	/// <summary>
	/// Filled by OnWindowLoaded; Unload sets it to null, after which Loaded reports false.
	/// </summary>
	private List<LoadedAsset> m_loadedAssets = new List<LoadedAsset>();
	public MouseCursor m_mouseCursor;
	private UISprite m_mouseSprite;
	public int m_baseZDepth;
	public UISprite m_darkenedBackground;
	public BoxCollider m_fallthroughCollider;
	public UIButtonSound m_buttonSound;
	public UIAtlas[] m_atlases;
	public PassThruCollider m_passThru;
	public UIPanel m_screenwideDragPanel;
	public LoadedAsset m_loadedAsset;
	private UIWindow m_mainWindow;
	public static System.Action s_uiSceneLoaded;
	private bool m_usingCursor;
	public static WindowManager s_windowManager;
	public static string s_backgroundWindowName;
	public ColliderPressedCallback m_colliderCallback;
	/// <summary>
	/// Handle to the running UnblockInputAfter coroutine so EnableInput can cancel it.
	/// </summary>
	public System.Collections.IEnumerator m_inputBlocker;
	public static WindowManager Singleton
	{
		get { return s_windowManager; }
	}

	public UIWindow MainWindow
	{
		get { return m_mainWindow; }
		// Setting the main window repositions its z against the current set size straight away.
		set
		{
			m_mainWindow = value;
			SetMainWindowDepth();
		}
	}

	public bool IsUsingCursor
	{
		get { return m_usingCursor; }
	}

	public bool Loaded
	{
		get { return m_loadedAssets != null; }
	}

	public bool PauseBlocked
	{
		get { return m_pauseBlocked; }
	}

	/// <summary>
	/// Turns the UI camera off for duration seconds, which stops UI input; logs and does nothing
	/// when there is no camera. A second call overwrites the stored handle without stopping the
	/// earlier coroutine.
	/// </summary>
	public void BlockInput(float duration)
	{
		if (UIController.s_uiCamera == null)
		{
			Debug.Log("UICamera null");
			return;
		}
		UIController.s_uiCamera.enabled = false;
		m_inputBlocker = UnblockInputAfter(duration);
		StartCoroutine(m_inputBlocker);
	}

	private IEnumerator UnblockInputAfter(float duration)
	{
		yield return WaitFor.Seconds(duration);
		UIController.s_uiCamera.enabled = true;
	}

	/// <summary>
	/// Turns the camera back on at once and cancels the pending timed re-enable, if any.
	/// </summary>
	public void EnableInput()
	{
		if (UIController.s_uiCamera == null)
		{
			return;
		}
		UIController.s_uiCamera.enabled = true;
		if (m_inputBlocker != null)
		{
			StopCoroutine(m_inputBlocker);
		}
	}

	/// <summary>
	/// Depth for a window placed above the current one, or 0 when no set exists or the top set is
	/// empty, so the first window of a set starts at depth 0.
	/// </summary>
	public int NextDepth
	{
		get
		{
			if (CurrentWindow != null)
			{
				return CurrentWindow.m_panel.depth + c_depthPerWindow;
			}
			return 0;
		}
	}

	public float NextZDepth
	{
		get
		{
			if (m_windowStack != null && m_windowStack.Count > 0 && m_windowStack.Peek().Count > 0)
			{
				return c_zDepthPerWindow * m_windowStack.Peek().Count;
			}
			return 0;
		}
	}

	/// <summary>
	/// The current window is the last entry of the top set; lower sets never supply it.
	/// </summary>
	public UIWindow CurrentWindow
	{
		get
		{
			if (m_windowStack != null && m_windowStack.Count > 0 && m_windowStack.Peek().Count > 0)
			{
				return m_windowStack.Peek()[m_windowStack.Peek().Count - 1];
			}
			return null;
		}
	}

	public int NumWindowsOpen
	{
		get
		{
			if (m_windowStack != null && m_windowStack.Count > 0)
			{
				return m_windowStack.Peek().Count;
			}
			return 0;
		}
	}

	public void Awake()
	{
		if (s_windowManager == null)
		{
			s_windowManager = this;
		}
		if (s_windowManager == this)
		{
			InputManager.onSchemeChange += SetControlType;
			// Runs only for the instance that became the singleton; duplicates skip all of this
			// and are destroyed.
			GameManager.MoveObjectToEntryScene(gameObject, true);
			m_mouseCursor.gameObject.SetActive(false);
			m_mouseSprite = m_mouseCursor.GetComponentInChildren<UISprite>();
			if (UIController.Singleton.m_root != null)
			{
				gameObject.transform.parent = UIController.Singleton.m_root.transform;
				gameObject.transform.localPosition = Vector3.zero;
				gameObject.transform.localScale = Vector3.one;
			}
		}
		else
		{
			UnityEngine.Object.Destroy(gameObject);
		}
	}

	/// <summary>
	/// Instantiates the prefab from Resources only when a UIController exists; the new instance's
	/// Awake does the singleton registration.
	/// </summary>
	public static void Load()
	{
		if (UIController.Singleton != null)
		{
			GameObject original = (GameObject)Resources.Load("UI/WindowManager");
			Instantiate(original);
		}
	}

	/// <summary>
	/// Defers UnloadWindow by one frame: the coroutine yields null once before calling it.
	/// </summary>
	public void DelayUnloadWindow(string windowName)
	{
		StartCoroutine(DelayUnloadWindowRoutine(windowName));
	}

	private IEnumerator DelayUnloadWindowRoutine(string windowName)
	{
		yield return null;
		UnloadWindow(windowName);
	}

	/// <summary>
	/// Removes the window from the top set only, unloads any loaded asset whose instance is the
	/// window's own GameObject, then drops the name. A window on a child of its prefab matches no
	/// asset here. A null entry returns early and stays registered.
	/// </summary>
	public void UnloadWindow(string windowName)
	{
		if (m_windows.ContainsKey(windowName))
		{
			UIWindow window = m_windows[windowName];
			if (window == null)
			{
				return;
			}
			RemoveWindowFromStack(window);
			for (int i = 0; i < m_loadedAssets.Count; i++)
			{
				if (m_loadedAssets[i].InstantiatedGO == window.gameObject)
				{
					LoadedAsset asset = m_loadedAssets[i];
					m_loadedAssets.Remove(asset);
					AssetManager.Singleton.Unload(asset);
				}
			}
			m_windows.Remove(windowName);
		}
	}

	public void Unload()
	{
		if (m_loadedAssets != null)
		{
			for (int i = 0; i < m_loadedAssets.Count; i++)
			{
				AssetManager.Singleton.Unload(m_loadedAssets[i]);
				m_loadedAssets[i] = null;
			}
		}
		m_loadedAssets = null;
	}

	/// <summary>
	/// Static, so the load coroutine runs on GameManager.Instance; s_uiSceneLoaded fires only after
	/// the async load completes.
	/// </summary>
	public static void LoadScene(string sceneName, bool additive = true)
	{
		GameManager.Instance.StartCoroutine(LoadSceneRoutine(sceneName, additive));
	}

	private static IEnumerator LoadSceneRoutine(string sceneName, bool additive)
	{
		Debug.Log("Scene Load. Time: " + Time.realtimeSinceStartup);
		AsyncOperation operation = null;
		if (additive)
		{
			operation = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(sceneName, UnityEngine.SceneManagement.LoadSceneMode.Additive);
		}
		else
		{
			operation = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(sceneName);
		}
		yield return operation;
		Debug.Log("Scene Finished Load. Time: " + Time.realtimeSinceStartup);
		if (s_uiSceneLoaded != null)
		{
			s_uiSceneLoaded();
		}
	}

	private void LoadWindow(string windowName, bool openOnLoad)
	{
		// The asset path is "/UI/" plus the window name, so window names must match asset names
		// under that folder.
		AssetManager.Singleton.LoadAsset("/UI/" + windowName, OnWindowLoaded, openOnLoad, openOnLoad, false, true);
	}

	/// <summary>
	/// Load callback: records the asset, finds a UIWindow anywhere in the instance including
	/// inactive children, parents it, registers it, sets it active to match userData, and opens it
	/// when userData is true. A prefab without a UIWindow stays loaded but inactive. A failed
	/// instantiate is unloaded again. Returns true on every path.
	/// </summary>
	private bool OnWindowLoaded(LoadedAsset asset, object userData)
	{
		if (asset != null)
		{
			if (asset.InstantiatedGO != null)
			{
				m_loadedAssets.Add(asset);
				GameObject instance = asset.InstantiatedGO;
				UIWindow window = instance.GetComponentInChildren<UIWindow>(true);
				if (window != null)
				{
					ParentWindow(window);
					// Instantiated objects get "(Clone)" appended; stripping it makes
					// "ShopWindow(Clone)" register as "ShopWindow", the name callers pass to
					// OpenWindow.
					window.gameObject.name = window.gameObject.name.Replace("(Clone)", string.Empty);
					// Overwriting covers a name whose earlier entry became null, so a reload
					// replaces it instead of throwing on a duplicate key.
					if (m_windows.ContainsKey(window.gameObject.name))
					{
						m_windows[window.gameObject.name] = window;
					}
					else
					{
						m_windows.Add(window.gameObject.name, window);
					}
					instance.SetActive((bool)userData);
					if ((bool)userData)
					{
						// Opens by the window's registered name, which differs from the instance name when
						// the UIWindow sits on a child of the prefab.
						Singleton.OpenWindowInternal(window.gameObject.name, true);
					}
				}
				else
				{
					instance.SetActive(false);
				}
			}
			else
			{
				Debug.LogWarning(asset.m_assetPathStr + " not loaded.");
				AssetManager.Singleton.Unload(asset);
			}
		}
		else
		{
			Debug.LogWarning("Window not loaded.");
		}
		return true;
	}

	/// <summary>
	/// For windows that already exist, such as scene objects; hides and parents them. A second
	/// window with the same name is ignored and the first stays registered.
	/// </summary>
	public void AddWindow(UIWindow newWindow)
	{
		if (!m_windows.ContainsKey(newWindow.gameObject.name))
		{
			m_windows.Add(newWindow.gameObject.name, newWindow);
			newWindow.gameObject.SetActive(false);
			ParentWindow(newWindow);
		}
	}

	/// <summary>
	/// Reparents under the UI camera and resets the local transform; skipped when there is no
	/// camera or the window is already its child.
	/// </summary>
	public void ParentWindow(UIWindow window)
	{
		if (UIController.s_uiCamera != null && window.transform.parent != UIController.s_uiCamera.transform)
		{
			window.transform.parent = UIController.s_uiCamera.transform;
			window.transform.localPosition = Vector3.zero;
			window.transform.localRotation = Quaternion.identity;
			window.transform.localScale = Vector3.one;
		}
	}

	/// <summary>
	/// Returns null both for an unknown name and for a window that is not a T.
	/// </summary>
	public T GetWindow<T>(string windowName) where T : UIWindow
	{
		UIWindow result = null;
		m_windows.TryGetValue(windowName, out result);
		return result as T;
	}

	public UIWindow GetWindow(string windowName)
	{
		UIWindow result = null;
		m_windows.TryGetValue(windowName, out result);
		return result;
	}

	public void ResetWindow(string windowName)
	{
		if (m_windows.ContainsKey(windowName))
		{
			m_windows[windowName].ResetWindow();
		}
	}

	/// <summary>
	/// Only opens windows registered under their GameObject name; unlike the string overload it
	/// never loads anything.
	/// </summary>
	public void OpenWindow(UIWindow window, bool reopen = false)
	{
		if (!m_windows.ContainsKey(window.gameObject.name))
		{
			return;
		}
		OpenWindowInternal(window.gameObject.name, reopen);
	}

	public void OpenWindow(string windowName, bool reopen = false)
	{
		if (m_windows.ContainsKey(windowName))
		{
			OpenWindowInternal(windowName, reopen);
		}
		else
		{
			// Unknown names load asynchronously and open in OnWindowLoaded, so the window is not
			// open when this returns.
			LoadWindow(windowName, true);
		}
	}

	/// <summary>
	/// Preloads without opening; OnWindowLoaded leaves the instance inactive.
	/// </summary>
	public void CacheWindow(string windowName)
	{
		if (m_windows.ContainsKey(windowName))
		{
			return;
		}
		LoadWindow(windowName, false);
	}

	/// <summary>
	/// Indexes m_windows directly, so an unregistered name throws; both public callers check
	/// ContainsKey first. A window already in the top set is only touched when reopen is true.
	/// </summary>
	private void OpenWindowInternal(string windowName, bool reopen)
	{
		UIWindow window = m_windows[windowName];
		if (window == null)
		{
			LoadWindow(windowName, true);
			return;
		}
		if (m_windowStack.Count == 0 || !m_windowStack.Peek().Contains(window))
		{
			// CloseAllWindows only calls _Close on the current set's windows and leaves them in
			// it; that set becomes the one under the modal's new set.
			if (window.WindowType == eWindowType.kModal)
			{
				CloseAllWindows();
			}
			// Non-modal windows joining an existing set sit at m_baseZDepth; the first window of a
			// new set, and every modal, sit at z 0.
			float zDepth = m_baseZDepth;
			if (m_windowStack.Count == 0 || window.WindowType == eWindowType.kModal)
			{
				m_windowStack.Push(new List<UIWindow>());
				zDepth = 0;
			}
			// NextDepth is read before the window is added, so it lands one step above the
			// previous top window, or at 0 in a fresh set.
			SetWindowDepth(window, NextDepth, zDepth);
			m_windowStack.Peek().Add(window);
			ActiveWindowsChanged();
			window.gameObject.SetActive(true);
			window.OnOpen();
			// Read after the add, so the drag panel goes one step above the new window.
			m_screenwideDragPanel.depth = NextDepth;
			// Overlay windows leave the background, collider and click sound as they were.
			if (window.WindowType != eWindowType.kOverlay)
			{
				if (window.WindowType == eWindowType.kModal)
				{
					if (m_buttonSound != null)
					{
						m_buttonSound.enabled = ((ModalWindow)window).m_closeOnBGClicked;
					}
				}
				// A window that asks for no darkening hides the background only when it is alone
				// in its set; otherwise a lower window's setting is kept. The collider check below
				// follows the same rule.
				if (!SetupDarkenedBG(window))
				{
					if (m_windowStack.Peek().Count == 1)
					{
						m_darkenedBackground.enabled = false;
					}
				}
				if (!SetupCollider(window))
				{
					if (m_windowStack.Peek().Count == 1)
					{
						m_fallthroughCollider.enabled = false;
					}
				}
			}
		}
		else if (reopen)
		{
			// Removing and re-adding moves the window to the end of the set with a fresh depth;
			// reopen is false in the inner call, so it cannot loop.
			m_windowStack.Peek().Remove(window);
			OpenWindowInternal(window.gameObject.name, false);
		}
	}

	public void MessageOpenWindows(string message)
	{
		MessageOpenWindows(message, null);
	}

	public void MessageOpenWindows(string message, object parameter)
	{
		if (m_windowStack != null && m_windowStack.Count > 0 && m_windowStack.Peek() != null)
		{
			for (int i = 0; i < m_windowStack.Peek().Count; i++)
			{
				// Only windows in the top set receive messages, and a window with no matching
				// method is skipped without error.
				m_windowStack.Peek()[i].SendMessage(message, parameter, SendMessageOptions.DontRequireReceiver);
				// Each message is also sent under its scrambled name, when that differs, so
				// receivers whose methods were renamed by MethodNameScrambler still get it once.
				string scrambled = MethodNameScrambler.ScrambleMethodName(message);
				if (scrambled != message)
					m_windowStack.Peek()[i].SendMessage(scrambled, parameter, SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	public bool IsWindowOpen(UIWindow window)
	{
		if (m_windowStack != null && m_windowStack.Count > 0 && m_windowStack.Peek() != null)
		{
			return m_windowStack.Peek().Contains(window);
		}
		return false;
	}

	public bool IsWindowOpen(string windowName)
	{
		if (m_windowStack != null && m_windowStack.Count > 0 && m_windowStack.Peek() != null)
		{
			// An unknown name gives a null window, which Contains matches only if the set holds a
			// null.
			return m_windowStack.Peek().Contains(GetWindow(windowName));
		}
		return false;
	}

	/// <summary>
	/// Unknown names are ignored.
	/// </summary>
	public void CloseWindow(string windowName)
	{
		if (m_windows.ContainsKey(windowName))
		{
			UIWindow window = m_windows[windowName];
			CloseWindow(window);
		}
	}

	public void CloseUntil(string windowName)
	{
		// Closes from the top down until the named window is current; if it is not open, every
		// window is closed and further sets may be revealed. A window that stays current after its
		// close (inactive, or still running its close animation) ends the loop.
		while (CurrentWindow != null && !CurrentWindow.name.Equals(windowName))
		{
			UIWindow current = CurrentWindow;
			CloseWindow(current);
			if (CurrentWindow == current)
			{
				break;
			}
		}
	}

	/// <summary>
	/// Same as the string overload but compares windows with Equals instead of by name.
	/// </summary>
	public void CloseUntil(UIWindow window)
	{
		while (CurrentWindow != null && !CurrentWindow.Equals(window))
		{
			UIWindow current = CurrentWindow;
			CloseWindow(current);
			if (CurrentWindow == current)
			{
				break;
			}
		}
	}

	/// <summary>
	/// Shifts the windows above it down one slot, puts it last and reassigns all depths; [A, B, C]
	/// with A becomes [B, C, A]. No-op when the window is absent or already last.
	/// </summary>
	public void BringToFront(UIWindow window)
	{
		if (m_windowStack.Count == 0)
		{
			return;
		}
		List<UIWindow> windows = m_windowStack.Peek();
		int index = windows.IndexOf(window);
		int lastIndex = windows.Count - 1;
		if (index < 0 || index == lastIndex)
		{
			return;
		}
		for (int i = index; i < lastIndex; i++)
		{
			windows[i] = windows[i + 1];
		}
		windows[lastIndex] = window;
		RefreshWindowDepths();
	}

	/// <summary>
	/// Acts only on an active window in the top set. When _Close leaves the window active, it stays
	/// in its set and no state is updated here.
	/// </summary>
	public void CloseWindow(UIWindow window)
	{
		if (window != null && window.gameObject.activeSelf && m_windowStack.Count > 0 && m_windowStack.Peek().Contains(window))
		{
			// Taken before _Close, which can push a new set and change CurrentWindow.
			bool wasCurrent = CurrentWindow == window;
			List<UIWindow> set = m_windowStack.Peek();
			window._Close();
			if (!window.isActiveAndEnabled)
			{
				set.Remove(window);
				// Closing a modal, or the last window of a set, drops the whole set and brings
				// back the set below it; a modal window that _Close opened over the set takes its place.
				if (set != m_windowStack.Peek() && (window.WindowType == eWindowType.kModal || set.Count == 0))
				{
					// With sets [S0, S1, S2] where S2 was pushed by _Close over S1, this leaves
					// [S0, S2].
					List<UIWindow> top = m_windowStack.Pop();
					m_windowStack.Pop();
					m_windowStack.Push(top);
				}
				else if (window.WindowType == eWindowType.kModal || set.Count == 0)
				{
					OpenPrevWindowSet();
				}
				// Depths are only reassigned when the topmost window closed.
				if (wasCurrent)
				{
					RefreshWindowDepths();
				}
				ActiveWindowsChanged();
			}
		}
	}

	/// <summary>
	/// Lower sets keep the window even when it is registered there.
	/// </summary>
	private void RemoveWindowFromStack(UIWindow window)
	{
		if (window != null && m_windowStack.Count > 0 && m_windowStack.Peek().Contains(window))
		{
			m_windowStack.Peek().Remove(window);
		}
	}

	/// <summary>
	/// Window i gets panel depth i times c_depthPerWindow and z equal to its base plus i times
	/// c_zDepthPerWindow; a non-modal at index 2 with m_baseZDepth 5 gets z 5 - 20 = -15, a modal
	/// at index 0 gets 0.
	/// </summary>
	private void RefreshWindowDepths()
	{
		if (m_windowStack.Count > 0)
		{
			for (int i = 0; i < m_windowStack.Peek().Count; i++)
			{
				UIWindow window = m_windowStack.Peek()[i];
				float baseZ = window.WindowType == eWindowType.kModal ? 0 : m_baseZDepth;
				SetWindowDepth(window, i * c_depthPerWindow, baseZ + (i * c_zDepthPerWindow));
			}
			SetMainWindowDepth();
		}
	}

	/// <summary>
	/// If the top set is empty afterwards it is dropped and the previous set restored; CloseWindow
	/// may already have done that itself.
	/// </summary>
	public void CloseLastWindow()
	{
		if (m_windowStack != null && m_windowStack.Count > 0)
		{
			if (m_windowStack.Peek().Count > 0)
			{
				CloseWindow(CurrentWindow);
			}
			if (m_windowStack.Count > 0 && m_windowStack.Peek().Count == 0)
			{
				OpenPrevWindowSet();
			}
		}
	}

	/// <summary>
	/// Calls _Close on each window of the top set but neither removes them nor refreshes any state.
	/// </summary>
	public void CloseAllWindows()
	{
		if (m_windowStack != null && m_windowStack.Count > 0)
		{
			for (int i = 0; i < m_windowStack.Peek().Count; i++)
			{
				m_windowStack.Peek()[i]._Close();
			}
		}
		return;
	}

	/// <summary>
	/// Walks backward so RemoveAt does not shift unvisited entries; inactive windows are removed
	/// without _Close. The emptied set stays on the stack.
	/// </summary>
	public void ClearActiveWindows()
	{
		if (m_windowStack != null && m_windowStack.Count > 0)
		{
			for (int i = m_windowStack.Peek().Count - 1; i >= 0; i--)
			{
				if (m_windowStack.Peek()[i].gameObject.activeSelf)
				{
					m_windowStack.Peek()[i]._Close();
				}
				m_windowStack.Peek().RemoveAt(i);
			}
		}
	}

	/// <summary>
	/// ActiveWindowsChanged runs even when there was no set to remove.
	/// </summary>
	public void ClearWindowSet()
	{
		if (m_windowStack != null && m_windowStack.Count > 0)
		{
			ClearActiveWindows();
			m_windowStack.Pop();
		}
		ActiveWindowsChanged();
		return;
	}

	public void ClearWindowStack()
	{
		if (m_windowStack != null)
		{
			while (m_windowStack.Count > 0)
			{
				ClearWindowSet();
			}
		}
		return;
	}

	/// <summary>
	/// Drops every set without calling _Close, then deactivates all registered windows; no
	/// ActiveWindowsChanged follows.
	/// </summary>
	public void DEBUG_DeleteWindowStack()
	{
		if (m_windowStack != null && m_windowStack.Count > 0)
		{
			while (m_windowStack.Count > 0)
			{
				m_windowStack.Peek().Clear();
				m_windowStack.Pop();
			}
			foreach (KeyValuePair<string, UIWindow> entry in m_windows)
			{
				if (entry.Value != null)
				{
					entry.Value.gameObject.SetActive(false);
				}
			}
		}
	}

	/// <summary>
	/// Windows whose name contains "Debug" are skipped.
	/// </summary>
	public void ResetAllWindows()
	{
		foreach (KeyValuePair<string, UIWindow> entry in m_windows)
		{
			if (entry.Value != null && !entry.Value.name.Contains("Debug"))
			{
				entry.Value.ResetWindow();
			}
		}
	}

	/// <summary>
	/// Clears and pops the top set, then activates every window of the set below and calls OnOpen
	/// on each again. If no set remains, only the update inside ClearWindowSet runs.
	/// </summary>
	public void OpenPrevWindowSet()
	{
		if (m_windowStack != null && m_windowStack.Count > 0)
		{
			ClearWindowSet();
			if (m_windowStack.Count > 0)
			{
				for (int i = 0; i < m_windowStack.Peek().Count; i++)
				{
					m_windowStack.Peek()[i].gameObject.SetActive(true);
					m_windowStack.Peek()[i].OnOpen();
				}
				ActiveWindowsChanged();
			}
		}
	}

	/// <summary>
	/// Recomputes all state derived from the top set; call it after any change to the stack.
	/// </summary>
	public void ActiveWindowsChanged()
	{
		SetMainWindowDepth();
		SetupBGForActiveWindows();
		SetupMouseForActiveWindows();
		SetupInputForActiveWindows();
		UpdatePauseBlocked();
	}

	/// <summary>
	/// True when any window in the top set has m_blockPause; the scan stops at the first one found.
	/// </summary>
	public void UpdatePauseBlocked()
	{
		m_pauseBlocked = false;
		if (m_windowStack.Count > 0 && m_windowStack.Peek().Count > 0)
		{
			for (int i = m_windowStack.Peek().Count - 1; i >= 0; i--)
			{
				if (m_windowStack.Peek()[i].m_blockPause)
				{
					m_pauseBlocked = true;
					return;
				}
			}
		}
	}

	/// <summary>
	/// Depth moves by the difference over the whole hierarchy: from 10 to 30 adds 20 to every depth
	/// below the window. Skipped when equal or when AllowDepthChange is false; z is set in every
	/// case.
	/// </summary>
	public void SetWindowDepth(UIWindow window, int depth, float zDepth)
	{
		if (window.m_panel.depth != depth && window.AllowDepthChange())
		{
			int depthChange = depth - window.m_panel.depth;
			UIDepthUtility.AdjustDepth(window.gameObject, depthChange);
		}
		Vector3 position = window.transform.localPosition;
		position.z = zDepth;
		window.transform.localPosition = position;
	}

	public void SetMainWindowDepth()
	{
		if (m_mainWindow != null)
		{
			Vector3 position = m_mainWindow.transform.localPosition;
			if (m_windowStack.Count > 0)
			{
				// Z becomes the top set's window count times c_depthPerWindow.
				position.z = m_windowStack.Peek().Count * c_depthPerWindow;
			}
			else
			{
				position.z = 0;
			}
			m_mainWindow.transform.localPosition = position;
		}
	}

	public void EnableMainWindow(bool enable)
	{
		if (m_mainWindow != null)
		{
			if (enable)
			{
				SetMainWindowDepth();
				m_mainWindow.Open();
			}
			else
			{
				m_mainWindow._Close();
			}
		}
	}

	/// <summary>
	/// The loop stops before the last window, so includeCurrent alone decides whether the current
	/// window changes.
	/// </summary>
	public void SetAlphaOnCurrentWindows(float alpha, bool includeCurrent = true)
	{
		if (m_windowStack.Count > 0 && m_windowStack.Peek().Count > 0)
		{
			for (int i = 0; i < m_windowStack.Peek().Count - 1; i++)
			{
				m_windowStack.Peek()[i].m_panel.alpha = alpha;
			}
			if (includeCurrent)
			{
				CurrentWindow.m_panel.alpha = alpha;
			}
		}
	}

	/// <summary>
	/// Scans from the top: the first modal decides by its own m_usesMouse, otherwise the first
	/// window that uses the mouse shows it. Windows below a modal are never consulted. With none,
	/// the cursor is hidden and tinted white.
	/// </summary>
	public void SetupMouseForActiveWindows()
	{
		if (m_windowStack.Count > 0 && m_windowStack.Peek().Count > 0)
		{
			for (int i = m_windowStack.Peek().Count - 1; i >= 0; i--)
			{
				if (m_windowStack.Peek()[i].WindowType == eWindowType.kModal)
				{
					ShowMouse(m_windowStack.Peek()[i].m_usesMouse, m_windowStack.Peek()[i].m_mouseColor);
					return;
				}
				else if (m_windowStack.Peek()[i].m_usesMouse)
				{
					ShowMouse(true, m_windowStack.Peek()[i].m_mouseColor);
					return;
				}
			}
		}
		ShowMouse(false, Color.white);
	}

	/// <summary>
	/// Windows above the topmost modal and that modal accept input; all windows below it do not.
	/// For [A, M, B] with M modal: B and M accept, A does not.
	/// </summary>
	public void SetupInputForActiveWindows()
	{
		if (m_windowStack.Count > 0 && m_windowStack.Peek().Count > 0)
		{
			bool acceptInput = true;
			for (int i = m_windowStack.Peek().Count - 1; i >= 0; i--)
			{
				m_windowStack.Peek()[i].AcceptingInput = acceptInput;
				if (m_windowStack.Peek()[i].WindowType == eWindowType.kModal)
				{
					acceptInput = false;
				}
			}
		}
	}

	/// <summary>
	/// Both are reset first, then the topmost window wanting darkening and the topmost modal
	/// wanting a collider each claim them independently; the scan stops once both are claimed.
	/// </summary>
	public void SetupBGForActiveWindows()
	{
		bool darkenedSet = false;
		bool colliderSet = false;
		m_darkenedBackground.enabled = false;
		m_fallthroughCollider.enabled = false;
		if (m_windowStack.Count > 0 && m_windowStack.Peek().Count > 0)
		{
			for (int i = m_windowStack.Peek().Count - 1; i >= 0; i--)
			{
				if (!darkenedSet)
				{
					darkenedSet = SetupDarkenedBG(m_windowStack.Peek()[i]);
				}
				if (!colliderSet)
				{
					colliderSet = SetupCollider(m_windowStack.Peek()[i]);
				}
				if (darkenedSet && colliderSet)
				{
					return;
				}
			}
		}
	}

	/// <summary>
	/// Puts the darkened panel one depth below the window's DisplayDepth; when the sprite has no
	/// panel it takes the first UIPanel among this manager's children.
	/// </summary>
	public bool SetupDarkenedBG(UIWindow window)
	{
		if (window.DarkenBackground)
		{
			m_darkenedBackground.enabled = window.DarkenBackground;
			if (window.m_panel != null)
			{
				if (m_darkenedBackground.panel != null)
				{
					m_darkenedBackground.panel.depth = window.DisplayDepth - 1;
				}
				else
				{
					m_darkenedBackground.panel = GetComponentInChildren<UIPanel>();
					if (m_darkenedBackground.panel != null)
					{
						m_darkenedBackground.panel.depth = window.DisplayDepth - 1;
					}
					else
					{
						Debug.LogError("Window manager contained no UIPanel when setting up darkened background for window: " + window.name);
					}
				}
			}
			return true;
		}
		return false;
	}

	/// <summary>
	/// Only modal windows with ColliderEnabled use the collider, which is placed at the window's z
	/// plus 3. When the window does not darken, the background panel still moves to one below the
	/// window's panel depth.
	/// </summary>
	public bool SetupCollider(UIWindow window)
	{
		if (window.WindowType == eWindowType.kModal && window.ColliderEnabled)
		{
			m_fallthroughCollider.enabled = window.WindowType == eWindowType.kModal;
			m_fallthroughCollider.transform.localPosition = new Vector3(0, 0, window.transform.localPosition.z + 3);
			if (m_passThru != null)
			{
				ModalWindow modalWindow = window as ModalWindow;
				if (modalWindow != null)
				{
					m_passThru.m_passThru = modalWindow.PassThru;
				}
			}
			if (window.m_panel != null && !window.DarkenBackground)
			{
				if (m_darkenedBackground.panel != null)
				{
					m_darkenedBackground.panel.depth = window.m_panel.depth - 1;
				}
				else
				{
					m_darkenedBackground.panel = GetComponentInChildren<UIPanel>();
					if (m_darkenedBackground.panel != null)
					{
						m_darkenedBackground.panel.depth = window.m_panel.depth - 1;
					}
					else
					{
						Debug.LogError("Window manager contained no UIPanel when setting up invisible background for window: " + window.name);
					}
				}
			}
			return true;
		}
		return false;
	}

	/// <summary>
	/// Finds the topmost ModalWindow. If it closes on background click, its message is sent to all
	/// open windows and Back is called on it and every window above it, top first. The search ends
	/// at that modal either way.
	/// </summary>
	public void ColliderClicked()
	{
		if (m_windowStack.Count > 0 && m_windowStack.Peek().Count > 0)
		{
			for (int i = m_windowStack.Peek().Count - 1; i >= 0; i--)
			{
				ModalWindow modalWindow = m_windowStack.Peek()[i] as ModalWindow;
				if (modalWindow != null)
				{
					if (modalWindow.m_closeOnBGClicked)
					{
						if (!string.IsNullOrEmpty(modalWindow.MessageOnClick))
						{
							MessageOpenWindows(modalWindow.MessageOnClick);
						}
						for (int j = m_windowStack.Peek().Count - 1; j >= i; j--)
						{
							m_windowStack.Peek()[j].Back();
						}
					}
					break;
				}
			}
		}
	}

	/// <summary>
	/// Hooked to InputManager.onSchemeChange in Awake; the cursor shows only under the mouse scheme
	/// and only when open windows asked for it.
	/// </summary>
	public void SetControlType()
	{
		switch (GameManager.Instance.m_inputManager.CurrentScheme)
		{
			case InputManager.ControlScheme.Mouse:
				m_mouseCursor.gameObject.SetActive(m_usingCursor);
				break;
			case InputManager.ControlScheme.Controller:
				m_mouseCursor.gameObject.SetActive(false);
				break;
			case InputManager.ControlScheme.Touch:
				m_mouseCursor.gameObject.SetActive(false);
				break;
		}
	}

	/// <summary>
	/// The cursor panel's z is set to NextZDepth, the next z step of the top set, before
	/// GameManager recomputes its mouse state.
	/// </summary>
	public void ShowMouse(bool show, Color color)
	{
		m_usingCursor = show;
		m_mouseCursor.gameObject.SetActive(m_usingCursor && GameManager.Instance.m_inputManager.CurrentScheme == InputManager.ControlScheme.Mouse);
		if (m_usingCursor)
		{
			if (m_mouseSprite != null)
			{
				m_mouseSprite.color = color;
			}
			if (m_mouseSprite.panel != null)
			{
				Vector3 position = m_mouseSprite.panel.transform.localPosition;
				position.z = NextZDepth;
				m_mouseSprite.panel.transform.localPosition = position;
			}
		}
		if (GameManager.Instance != null)
		{
			GameManager.Instance.DetermineMouseState();
		}
	}

	public void MakeMouseRelative(bool relative)
	{
		m_mouseCursor.m_relative = relative;
	}

	public void TintMouse(Color color)
	{
		m_mouseSprite.color = color;
	}
}
