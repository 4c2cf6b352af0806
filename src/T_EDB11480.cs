/*
 * Shows splash widgets one after another and then moves to the main menu. After a start delay,
 * each widget taken from a queue fades in over m_transitionTime, is held for m_splashScreenTime by
 * a coroutine, and fades out; then the next widget is taken. When the queue runs out,
 * GetNextSplash calls ContinueToMainMenu. The static pause flag freezes Update and the hold timer.
 * When debug options are allowed and critical data has loaded, any key skips straight to the menu.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class T_EDB11480 : T_7D0B406F
{
	public T_EDB11480()
	{
	}

	public override void Awake()
	{
		base.Awake();
		for (int i = 0; i < this.m_splashObjects.Length; i++)
		{
			this.m_splashObjects[i].alpha = 0f;
		}
	}

	public override void Start()
	{
		if (T_E8819104.Singleton != null)
		{
			T_E8819104.Singleton.Play(T_408CFC35.s_menuMusicPerams, 0L, -1f, false);
		}
		// The queue keeps the array order. With an empty array, the next line goes straight on to
		// the main menu.
		this.m_splashList = new Queue<UIWidget>(this.m_splashObjects);
		this.m_currentSplash = this.GetNextSplash();
		if (T_745393DF.UserFunctionsBlocked())
		{
			T_A6E913D1.Instance.m_gameDataManager.SaveDataLoaded();
		}
	}

	private void Update()
	{
		if (T_EDB11480.s_isPaused)
		{
			return;
		}
		if (T_A6E913D1.Instance && !T_7240AD8F.Singleton.IsModalActive() && T_A6E913D1.Instance.IsAllowDebugOptions() && T_A6E913D1.Instance.m_gameDataManager != null && T_A6E913D1.Instance.m_gameDataManager.m_loadedState == T_36BE1CF4.eLoadedState.kCriticalDataLoaded && T_A6E913D1.Instance.m_inputManager != null && T_A6E913D1.Instance.m_inputManager.GetAxisAndKeyState(eGameInput.kAny) == eInputState.kDown)
		{
			this.ContinueToMainMenu();
		}
		else if (this.m_startDelayTimer > this.m_startSplashDelay)
		{
			if (!this.m_fadingOut)
			{
				this.Fade(T_EDB11480.FadeDirection.up, this.m_transitionTime);
				// Comparing for exactly 1 works because Lerp clamps t, so alpha reaches exactly 1
				// once m_fadeTimer is at least the duration. m_isHolding keeps later frames at
				// full alpha from starting more hold coroutines.
				if (T_EDB11480.s_currentAlpha == 1f && !this.m_isHolding)
				{
					base.StartCoroutine(this.HoldSplash(this.m_splashScreenTime));
				}
			}
			if (this.m_fadingOut)
			{
				this.Fade(T_EDB11480.FadeDirection.down, this.m_transitionTime);
				if (T_EDB11480.s_currentAlpha == 0f)
				{
					this.m_fadingOut = false;
					this.m_currentSplash = this.GetNextSplash();
					T_EDB11480.s_currentAlpha = 0f;
					if (this.m_currentSplash != null)
					{
						this.m_fadeTimer = 0f;
					}
				}
			}
		}
		else
		{
			this.m_startDelayTimer += Time.deltaTime;
		}
	}

	private IEnumerator HoldSplash(float duration)
	{
		float currentTime = 0f;
		this.m_isHolding = true;
		// Time only counts in whole check intervals while not paused, and the remainder is waited
		// out at the end. For example, with a duration of 5 and an interval of 0.5, the loop stops
		// at 4.5 after nine unpaused intervals and then waits 0.5 more. A pause stretches the hold
		// by whole intervals.
		while (currentTime + this.m_pauseCheckInterval < duration)
		{
			yield return new WaitForSeconds(this.m_pauseCheckInterval);
			if (!T_EDB11480.s_isPaused)
			{
				currentTime += this.m_pauseCheckInterval;
			}
		}
		if (currentTime < duration)
		{
			yield return new WaitForSeconds(duration - currentTime);
		}
		// Setting this makes Update start the fade-out on the next frame.
		this.m_fadingOut = true;
		this.m_isHolding = false;
		yield break;
	}

	private void Fade(T_EDB11480.FadeDirection direction, float duration)
	{
		if (direction == T_EDB11480.FadeDirection.up)
		{
			// The first call at full alpha resets the timer to zero, so the fade-out that follows
			// starts from t = 0 rather than from the time the fade-in left behind.
			if (T_EDB11480.s_currentAlpha >= 1f)
			{
				this.m_fadeTimer = 0f;
			}
			else
			{
				this.m_fadeTimer += Time.deltaTime;
				T_EDB11480.s_currentAlpha = Mathf.Lerp(0f, 1f, this.m_fadeTimer / duration);
				this.m_currentSplash.alpha = T_EDB11480.s_currentAlpha;
			}
		}
		else if (T_EDB11480.s_currentAlpha <= 0f)
		{
			this.m_fadeTimer = 0f;
		}
		else
		{
			this.m_fadeTimer += Time.deltaTime;
			T_EDB11480.s_currentAlpha = Mathf.Lerp(1f, 0f, this.m_fadeTimer / duration);
			this.m_currentSplash.alpha = T_EDB11480.s_currentAlpha;
		}
	}

	private UIWidget GetNextSplash()
	{
		if (this.m_splashList.Count == 0)
		{
			this.ContinueToMainMenu();
			return null;
		}
		return this.m_splashList.Dequeue();
	}

	/// <summary>
	/// Static, so other code can pause the sequence without holding a reference to the window.
	/// </summary>
	public static void PauseSplash(bool paused)
	{
		T_EDB11480.s_isPaused = paused;
	}

	public void ContinueToMainMenu()
	{
		this.CloseWindow();
		T_A6E913D1.Instance.m_gameModeManager.SetMode(eGameMode.kMainMenu);
		T_E7B3064D.Singleton.UnloadWindow("SplashScreenWindow");
	}

	public float m_splashScreenTime = 5f;

	public float m_transitionTime = 2f;

	[SerializeField]
	private float m_startSplashDelay = 1f;

	private float m_pauseCheckInterval = 0.5f;

	public UIWidget[] m_splashObjects;

	public Queue<UIWidget> m_splashList;

	private UIWidget m_currentSplash;

	private bool m_fadingOut;

	private bool m_isHolding;

	private float m_startDelayTimer;

	private float m_fadeTimer;

	private static bool s_isPaused;

	/// <summary>
	/// Shared by every instance, and read by Update to detect the end of each fade.
	/// </summary>
	private static float s_currentAlpha;

	private enum FadeDirection
	{
		up,
		down
	}
}
