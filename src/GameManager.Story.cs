using System.Collections;
using UnityEngine;

/// <summary>
/// The story side of the central manager: the UI root with its window manager, the game's UI
/// flow (m_dawnUI), the graph manager that walks the story graph, the backtalk duel and the
/// ambient entries, and the timeline manager that plays the scenes' sequences. The UI comes first, as the others open windows (after the backtalk
/// manager, which the subtitle window reads as it wakes); the UI flow starts once
/// every manager is made, and the story managers are run each frame after the scripts' updates; the UI flow's
/// own update (its window keys) runs in the manager's Update, before the windows', so a key that closes a
/// window does not open it (or another) again in the same frame.
/// </summary>
public partial class GameManager
{
	public UIManager m_dawnUI;
	public GraphTraversal m_graphManager;
	public BacktalkManager m_backtalkManager;
	public AmbientManager m_ambientManager;
	private bool m_dawnUIStarted;

	partial void CreateStoryManagers()
	{
		m_backtalkManager = new BacktalkManager();
		UIController.Create(false);
		// The pause menu and How to play look the dark settings window up as loaded from the start.
		WindowManager.Singleton.CacheWindow("DarkSettingsWindow");
		GALVALOR.T_88C054AC.LoadGlobalSchema(System.IO.Path.Combine(Application.streamingAssetsPath, "Data/GlobalSchema.pbl"));
		gameObject.AddComponent<TimelineManager>();
		m_graphManager = new GraphTraversal();
		m_ambientManager = new AmbientManager();
		m_dawnUI = new UIManager();
		StartCoroutine(RunStoryManagers());
	}

	/// <summary>
	/// The UI flow starts on the first frame, when every manager made in Awake is there; then the
	/// timelines and the graph (while a level is loaded and the game is not paused: an unloaded
	/// scene's graph is not walked), the duel and the ambient update once a frame.
	/// </summary>
	private IEnumerator RunStoryManagers()
	{
		yield return null;
		m_dawnUI.Start();
		m_dawnUIStarted = true;
		while (true)
		{
			if (LevelPlaying && !Paused)
			{
				TimelineManager.UpdateCurrentTimelinesForFrame();
			}
			if (m_levelManager != null && m_levelManager.CurrentLoadedLevel != null && !Paused)
			{
				m_graphManager.Update();
			}
			m_backtalkManager.Update();
			m_ambientManager.Update(Time.deltaTime);
			yield return null;
		}
	}

	/// <summary>The scene clock runs while a loaded level plays, not on the menus or while a level loads.</summary>
	private bool LevelPlaying
	{
		get { return m_levelManager != null && m_levelManager.CurrentLoadedLevel != null && !m_levelManager.LoadInProgress; }
	}

	/// <summary>The timelines' late update, with the pending time jumps of loop and end markers.</summary>
	private void LateUpdate()
	{
		if (LevelPlaying && !Paused)
		{
			TimelineManager.UpdateLateCurrentTimelinesForFrame();
		}
	}

	/// <summary>
	/// The cursor is free and shown while a window uses the mouse or the game is paused, and
	/// locked and hidden while the player walks or looks around.
	/// </summary>
	public void DetermineMouseState()
	{
		bool free = Paused || !HasFocus || (WindowManager.Singleton != null && WindowManager.Singleton.IsUsingCursor);
		Cursor.lockState = free ? CursorLockMode.None : CursorLockMode.Locked;
		Cursor.visible = free;
	}

	/// <summary>The UI flow reopens the current mode's windows from an empty stack.</summary>
	public void ResetUI()
	{
		m_dawnUI.ResetUI();
	}

	/// <summary>The scene's windows are reset when its level is unloaded.</summary>
	public void OnSceneUnloaded()
	{
		m_dawnUI.OnSceneUnloaded();
		// The unloaded scene's timelines and their listeners go with it; the next scene's clock starts at 0.
		T_14474339.PurgeTimeChangedEventsFromAll();
		T_14474339.GetTimeline(null).ResetInfo();
	}
}
