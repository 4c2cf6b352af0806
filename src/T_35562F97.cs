/*
 * Shows per-episode choice statistics, switching between major and minor choice panels and between
 * world and friends percentages. OnOpen picks the latest finished episode, and Setup sets the
 * buttons, the active panel and the episode title. The stats buttons hide all percentages, request
 * fresh numbers for EpisodeNumber, and show them again once the response is parsed into both panel
 * arrays. Failed or unparsable responses are retried through a retry counter and failure flag that
 * world and friend requests share. A separate connection check shows a popup and a scrolling
 * banner when offline and reruns Setup once connectivity returns; it is driven by the network
 * manager's state events and an asynchronous server probe.
 */
using System;
using System.Collections;
using OSuite;
using UnityEngine;

public class T_35562F97 : T_7D0B406F
{
    /// <summary>
    /// Values are cast to int and used as button indices for m_options.SetVisible, so their order
    /// must match the option buttons.
    /// </summary>
    public enum eChoicesOptions
    {
        kMajor,
        kMinor,
        kWorld,
        kFriends,
        kBack,
        kExit,
        kRefresh
    }

    /// <summary>
    /// Both arrays are indexed by episode index (EpisodeNumber - 1), both here and when stats
    /// responses are applied, so each needs an entry for every episode that can be shown.
    /// </summary>
    public T_AF816971[] m_majorChoices;
    public T_AF816971[] m_minorChoices;

    public GameObject m_refreshing;
    public UITexture m_worldIcon;
    public UITexture m_friendsIcon;
    public UILabel m_episodeTitle;

	public T_1FBA79F9 m_options;

	public T_9E2FDFCF m_tabLeftButton;
    public UISprite m_pcLeft;

    public T_9E2FDFCF m_tabRightButton;
    public UISprite m_pcRight;

    public UIPanel m_scrollingPanel;
    public T_2C4BC087 m_scrollingTweenReset;
    public TweenPosition m_scrollingTween;
    public UILabel m_scrollingLabel;

	/// <summary>
	/// m_checkingServer blocks a second server probe while one is pending. ConnectionCallback
	/// clears m_waitingForServer, so a probe answered after another result was reported is ignored.
	/// </summary>
	private bool																																					m_checkingServer = false;
	private bool																																					m_waitingForServer = false;

	public event System.Action OnExitWindow;

	private int m_episodeIndex = 0; // index of the episode being shown
	private int m_latestEpisodeIndex = 0; // the index of the most recently unlocked episode
	private int EpisodeNumber { get { return m_episodeIndex + 1; } } // the actual episode # we use for stats purposes, equal to episode index + 1
	private bool																																					m_showingMajor = true;
	private bool																																					m_requestFailed = false;
	/// <summary>
	/// Retries left for a failed stats request. It is reset to 3 after a success or after the last
	/// retry fails, so one failing request is sent at most four times.
	/// </summary>
	private int																																						m_retriesLeft = 3;
	private bool																																					m_showingWorld = true;

	private bool																																					m_connectionFailed = false;
	private bool																																					m_showTabs = true;
	private bool																																					m_checkingConnection = false;

	/// <summary>
	/// Seconds of tween time per pixel; see ShouldShowScrollingMessage.
	/// </summary>
	private float																																					m_scrollSpeed = .008f;
	//--------------------------------------------------------------------------------------------------------------------------------------------

	public override void Awake()
	{
		base.Awake();
        m_blockPause = true;

		// onSchemeChange is a static event, so OnDestroy removes this handler to stop the event
		// from calling into a destroyed window.
		UICamera.onSchemeChange += SetControlType;
		SetControlType();
	}

	private void OnDestroy()
	{
		UICamera.onSchemeChange -= SetControlType;
	}

	public void Start()
	{
        if (T_A6E913D1.Instance.m_networkManager != null)
        {
            T_A6E913D1.Instance.m_networkManager.AddConnetionStateChangedDelegate(OnConnectionStateChanged);
        }
    }

	public override void OnOpen()
	{
		base.OnOpen();

		m_connectionFailed = false;
		m_checkingConnection = false;

		m_episodeIndex = 0;
		if (T_A6E913D1.Instance.m_gameDataManager.episodes != null)
		{
            
			// Walks from the last episode down and stops at the first one the current save marks
			// kFinished. With indices 0–3 where 0 and 1 are finished, both fields become 1. If
			// none is finished, the index stays 0 and m_latestEpisodeIndex keeps its previous
			// value.
			for (int i = T_A6E913D1.Instance.m_gameDataManager.episodes.Count - 1; i >= 0; i--)
			{
                EpisodePlaythroughModel.eEpisodePlayState episodeState = T_A6E913D1.Instance.m_gameStateManager.GetCurrentModel().GetEpisodeStateByName(T_A6E913D1.Instance.m_gameDataManager.episodes[i].nodeName);
                if (episodeState == EpisodePlaythroughModel.eEpisodePlayState.kFinished)
				{
					m_episodeIndex = i;
					m_latestEpisodeIndex = i;
					break;
				}
			}
		}
		// Tabs only appear when more than one episode can be browsed. SetControlType below applies
		// this flag, so the flag must be set first.
		m_showTabs = (m_latestEpisodeIndex != 0);

		SetControlType();
		m_showingMajor = true;
		Setup();
		// Also sends the first world-stats request for the chosen episode.
		WorldStatsPressed();
	}

	public void Setup()
	{
		// Only one of Back and Exit is offered: Back in main menu mode, Exit in any other mode,
		// where ExitPressed raises OnExitWindow.
		if (T_A6E913D1.Instance.m_gameModeManager.CurrentMode == eGameMode.kMainMenu)
		{
			m_options.SetVisible((int)eChoicesOptions.kBack, true, true);
			m_options.SetVisible((int)eChoicesOptions.kExit, false, true);
		}
		else
		{
			m_options.SetVisible((int)eChoicesOptions.kBack, false, true);
			m_options.SetVisible((int)eChoicesOptions.kExit, true, true);
		}

		if (m_showingMajor)
		{
			ShowMajorChoices();
		}
		else
		{
			ShowMinorChoices();
		}

		// Cleared first so that the fallback below fires when no episode matches EpisodeNumber or
		// its localized name is empty.
		m_episodeTitle.text = string.Empty;
		for (int i = 0; i < T_A6E913D1.Instance.m_gameDataManager.episodes.Count; i++)
		{
			if (T_A6E913D1.Instance.m_gameDataManager.episodes[i].episodeNumber == EpisodeNumber)
			{
				m_episodeTitle.textKey = T_A6E913D1.Instance.m_gameDataManager.episodes[i].nameKey;
				// The name is read back from text after textKey is assigned, then cut after a ': '
				// or '- ' separator. For 'Episode 2: The Road' the colon is at 9 and the text
				// becomes 'The Road'. A separator at position 0 is not cut.
				int colonIndex = m_episodeTitle.text.IndexOf(":");
				if (colonIndex > 0)
				{
					m_episodeTitle.text = m_episodeTitle.text.Substring(colonIndex + 2);
				}
				else
				{
				    int hypenIndex = m_episodeTitle.text.IndexOf("-");
				    if (hypenIndex > 0)
				    {
				        m_episodeTitle.text = m_episodeTitle.text.Substring(hypenIndex + 2);
				    }
				}
				break;
			}
		}
		if (string.IsNullOrEmpty(m_episodeTitle.text))
		{
			m_episodeTitle.text = "Episode " + EpisodeNumber;
		}

		// ConnectionCallback and LoggedInCallback check whether this indicator is active to decide
		// whether to rerun Setup.
		m_refreshing.gameObject.SetActive(false);
	}

	public void ShowMajorChoices()
	{
		ResetWindow();
		m_showingMajor = true;

		m_options.SetVisible((int)eChoicesOptions.kMajor, false, true);
		m_options.SetVisible((int)eChoicesOptions.kMinor, true, true);
		
		// ResetWindow has deactivated every panel, so only this episode's panel is set up, with
		// the current world/friends mode.
		m_majorChoices[m_episodeIndex].Setup(m_showingWorld);
	}

	public void ShowMinorChoices()
	{
		ResetWindow();
		m_showingMajor = false;

		m_options.SetVisible((int)eChoicesOptions.kMajor, true, true);
		m_options.SetVisible((int)eChoicesOptions.kMinor, false, true);
		
		m_minorChoices[m_episodeIndex].Setup(m_showingWorld);
	}

	public void ChangeEpisode(int episodeIndex)
	{
		m_episodeIndex = episodeIndex;

		Setup();
	}

	public void PreviousEpisodePressed()
	{
		m_episodeIndex--;
		// Wraps within 0..m_latestEpisodeIndex. With latest 2, index 0 goes to 2.
		if (m_episodeIndex < 0)
		{
			m_episodeIndex = m_latestEpisodeIndex;
		}
		
		Setup();
	}

	public void NextEpisodePressed()
	{
		m_episodeIndex++;
		// With latest 2, index 2 becomes 3 % 3 = 0.
		m_episodeIndex %= (m_latestEpisodeIndex + 1);

		Setup();
	}

	public void MajorChoicesPressed()
	{
		ShowMajorChoices();
	}

	public void MinorChoicesPressed()
	{
		ShowMinorChoices();
	}

	public void BackPressed()
	{
		Back();
	}

	public void ExitPressed()
	{
		if (OnExitWindow != null)
		{
			OnExitWindow();
		}
	}

	public void FriendsStatsPressed()
	{
		m_worldIcon.gameObject.SetActive(false);
		m_friendsIcon.gameObject.SetActive(true);

		m_options.SetVisible((int)eChoicesOptions.kWorld, true, true);
		m_options.SetVisible((int)eChoicesOptions.kFriends, false, true);

		m_showingWorld = false;

		// Unlike WorldStatsPressed, this shows no cached stats. Percentages stay hidden until
		// OnGetFriendChoices applies the response.
		T_38305457.GetFriendChoices(OnGetFriendChoices, EpisodeNumber);
		HideAllPercents();
	}

	public void WorldStatsPressed()
	{
		m_worldIcon.gameObject.SetActive(true);
		m_friendsIcon.gameObject.SetActive(false);

		m_options.SetVisible((int)eChoicesOptions.kWorld, false, true);
		m_options.SetVisible((int)eChoicesOptions.kFriends, true, true);
		
		m_showingWorld = true;

		if (m_showingMajor)
		{
			// Shows the stats the current panel already holds before the request below replaces
			// them.
			m_majorChoices[m_episodeIndex].ShowStats(m_showingWorld);
		}
		else
		{
			m_minorChoices[m_episodeIndex].ShowStats(m_showingWorld);
		}

		T_38305457.GetWorldChoices(OnGetWorldChoices, EpisodeNumber);
		HideAllPercents();
	}

    public void RefreshPressed()
    {
        // The connection check runs alongside the stats request, not before it. Its result only
        // affects the popup, the banner and a possible Setup rerun.
        CheckConnection(false);

        if (m_showingWorld)
        {
            T_38305457.GetWorldChoices(new Action<ResponseContext>(OnGetWorldChoices), EpisodeNumber);
            HideAllPercents();
        }
        else
        {
            // Friend stats also need a signed-in user, so login is checked as well.
            CheckLoggedIn(false);

            T_38305457.GetFriendChoices(new Action<ResponseContext>(OnGetFriendChoices), EpisodeNumber);
            HideAllPercents();
        }
    }

    public void CheckConnection(bool showView)
    {
        m_checkingConnection = true;

        if (showView)
            m_refreshing.gameObject.SetActive(true);

        // With a network manager, an Online state still needs an asynchronous server probe.
        // Without one, connected means the online suite is initialized.
        if (T_A6E913D1.Instance.m_networkManager != null)
        {
            if (T_A6E913D1.Instance.m_networkManager.CurrentNetworkState == T_4CC5666A.NetworkState.Online)
            {
                ServerOnline();
            }
            else
            {
                ConnectionCallback(false);
            }
        }
        else
        {
            ConnectionCallback(OSuite.OnlineSuite.Instance.IsInitialized());
        }
    }

    public void CheckLoggedIn(bool showView)
    {
        m_checkingConnection = true;

        if (showView)
            m_refreshing.gameObject.SetActive(true);

        LoggedInCallback(OSuite.OnlineSuite.Instance.IsInitialized() && T_745393DF.HasValidUser());
    }

    void OnConnectionStateChanged(T_4CC5666A.NetworkState newState)
    {
        if(newState == T_4CC5666A.NetworkState.Online)
        {
            ServerOnline();
        }
        else
        {
            ConnectionCallback(false);
        }
    }

	void ServerOnline()
    {
		// A probe already in flight will report for this call too.
		if(m_checkingServer)
		{
			return;
		}
		m_waitingForServer = true;
		m_checkingServer = true;
		T_E32F2A84.ServerOnline(OnServerOnline);
    }

    void OnServerOnline(ResponseContext context)
    {
		// did we abort the check?
		m_checkingServer = false;
		// ConnectionCallback clears m_waitingForServer. If an offline report arrives before this
		// response, the method returns here instead of overriding that result.
		if(!m_waitingForServer)
		{
			return;
		}
		// A failed probe while the network is online selects the server-specific message in
		// ConnectionCallback.
		bool output = T_E32F2A84.ProcessServerOnlineResponse(context);

		if(!output)
		{
			ConnectionCallback(false, true);
		}
		else
		{
			ConnectionCallback(true);
		}
    }

    public void ConnectionCallback(bool isConnected, bool disconnectedFromSEServers = false )
    {
        m_waitingForServer = false;
        m_checkingConnection = false;

		if (!isConnected)
		{
			// The generic message puts the current network in place of [Network]; a server
			// disconnection replaces the message entirely.
			string message = T_A7F32A9D.Get("CHOICES_CODE_DISCONNECTED").Replace("[Network]", T_408CFC35.GetNetworkString());
			if(disconnectedFromSEServers)
			{
				message = T_A7F32A9D.Get("GLOBAL_CODE_SE_SERVERS_DISCONNECTED");
			}
			T_7240AD8F.Singleton.EnablePopup(string.Empty, message, T_A7F32A9D.Get("GLOBAL_CODE_CONTINUE"), null, eGameInput.kMenuSelect);

			m_connectionFailed = true;

			m_scrollingLabel.text = message;

			ShouldShowScrollingMessage(true);
		}
		else if (m_refreshing.gameObject.activeInHierarchy || m_scrollingLabel.gameObject.activeInHierarchy)
		{
			ShouldShowScrollingMessage(false);

			Setup();
		}
    }

	void ShouldShowScrollingMessage(bool showMessage)
	{
		if (showMessage && !string.IsNullOrEmpty(m_scrollingLabel.text))
		{
			m_scrollingPanel.gameObject.SetActive(true);

			// Travel is panel width plus label width plus 50, and duration scales with both
			// widths. With an 800-wide panel and a 400-wide label, to.x is from.x - 1250 and the
			// duration is 1200 * 0.008 = 9.6 seconds.
			m_scrollingTween.to.x = m_scrollingTween.from.x - m_scrollingPanel.width - m_scrollingLabel.width - 50;
			m_scrollingTween.duration = (m_scrollingLabel.width + m_scrollingPanel.width) * m_scrollSpeed;

			m_scrollingTweenReset.ResetTween(true);
		}
		else
		{
			m_scrollingPanel.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Runs when the banner finishes. The banner replays while the network manager still reports
	/// Offline and hides otherwise.
	/// </summary>
	public void OnScrollMessageFinished()
	{
		if (T_A6E913D1.Instance.m_networkManager != null)
		{
			ShouldShowScrollingMessage(T_A6E913D1.Instance.m_networkManager.CurrentNetworkState == T_4CC5666A.NetworkState.Offline);
		}
		else
		{
			ShouldShowScrollingMessage(false);
		}
	}

    public void LoggedInCallback(bool isLoggedIn)
    {
        m_checkingConnection = false;

		if (!isLoggedIn)
		{
			// The not-logged-in popup is skipped if a popup is already open, for example the
			// disconnection popup from the same refresh.
			if(!T_745393DF.HasValidUser() && !T_7240AD8F.Singleton.PopupEnabled())
            {
				T_7240AD8F.Singleton.EnablePopup(string.Empty, T_A7F32A9D.Get("CHOICES_CODE_NOTLOGGEDIN").Replace("[Network]", T_408CFC35.GetNetworkString()), T_A7F32A9D.Get("GLOBAL_CODE_CONTINUE"), null, eGameInput.kMenuSelect);
			}

			m_connectionFailed = true;
		}
		else if (m_refreshing.gameObject.activeInHierarchy)
		{
			Setup();
		}
    }

    public void SetControlType()
	{
		// With a mouse, the m_pcLeft and m_pcRight sprites follow m_showTabs; with a controller
		// they are hidden. Any other scheme only reaches the lines after the switch.
		switch (T_408CFC35.CurrentScheme)
		{
			case UICamera.ControlScheme.Mouse:
				m_tabLeftButton.SetControlType();
				m_pcLeft.gameObject.SetActive(m_showTabs);

				m_tabRightButton.SetControlType();
				m_pcRight.gameObject.SetActive(m_showTabs);
				break;
			case UICamera.ControlScheme.Controller:
				m_tabLeftButton.SetControlType();
				m_pcLeft.gameObject.SetActive(false);

				m_tabRightButton.SetControlType();
				m_pcRight.gameObject.SetActive(false);
				break;
		}
		m_tabLeftButton.gameObject.SetActive(m_showTabs);
		m_tabRightButton.gameObject.SetActive(m_showTabs);
	}

	public override void UpdateAcceptingInput()
	{
		base.UpdateAcceptingInput();

		m_tabLeftButton.AcceptingInput = AcceptingInput;
		m_tabRightButton.AcceptingInput = AcceptingInput;
        
		m_options.UpdateAcceptingInput(AcceptingInput);
	}

	public override void ResetWindow()
	{
		base.ResetWindow();

		// ShowMajorChoices and ShowMinorChoices call this before setting up the single panel they
		// need.
		for (int i = 0; i < m_majorChoices.Length; ++i)
		{
			m_majorChoices[i].gameObject.SetActive(false);
		}
		for (int i = 0; i < m_minorChoices.Length; ++i)
		{
			m_minorChoices[i].gameObject.SetActive(false);
		}
	}

	public override void _Close()
	{
		base._Close();

		// Dropping all subscribers means whoever opens the window next must subscribe to
		// OnExitWindow again.
		OnExitWindow = null;
	}
    
    void OnGetFriendChoices(ResponseContext context)
    {
		if (context != null && context.Body != null)
		{
			try
			{
				var body = context.Body.ToString();
				// Expects a JSON object whose d member holds a results array. A missing member
				// leads to an exception, which the catch records as a failed request.
				var hashResponse = T_30B8C6F6.jsonDecode(body) as Hashtable;
				var data = hashResponse["d"] as Hashtable;
				var choicesList = data["results"] as ArrayList;

				OnFriendChoicesLoaded(choicesList);

				if (m_requestFailed)
				{
					m_requestFailed = false;
					m_retriesLeft = 3;
				}
			}
			catch (Exception e)
			{
				T_EF48DC26.ErrorMsg("Handled exception in OnGetFriendChoices: " + e.ToString());
				T_EF48DC26.ErrorMsg(e.Message);
				T_EF48DC26.ErrorMsg(e.StackTrace);

				m_requestFailed = true;
			}
		}
		else
		{
			m_requestFailed = true;
		}

		// Trace: three failures in a row send retries with the counter at 3, 2 and 1. A fourth
		// failure finds 0, resets the counter to 3 and does not retry.
		if (m_requestFailed && m_retriesLeft > 0)
		{
			T_EF48DC26.ErrorMsg("Friend Choices: Recieved null context, retrying: " + m_retriesLeft + " attempts left.");

			if (OSuite.AuthenticationManager.Instance.PlayerAccount != null)
			{
				T_EF48DC26.ErrorMsg("PlayerAccount.IsSignedIn() == " + OSuite.AuthenticationManager.Instance.PlayerAccount.IsSignedIn());
			}

            T_38305457.GetFriendChoices(new Action<ResponseContext>(OnGetFriendChoices), EpisodeNumber);
			m_retriesLeft--;
		}
		else
		{
            m_retriesLeft = 3;
			m_requestFailed = false;
		}
    }
    
    public void OnFriendChoicesLoaded(ArrayList choicesList)
    {
        string choiceID, factPercent;
		// Starts at 1 so that an empty list still sets up the first episode's panel. Otherwise it
		// ends as the episode of the last entry, and that panel is set up below.
		double episodeNumber = 1;

        foreach (Hashtable choice in choicesList)
        {
            choiceID = choice["s_factID"].ToString();
            factPercent = choice["f_rate"].ToString();
			// The value is unboxed as double, so the decoder must produce doubles here. The value
			// minus one indexes both panel arrays.
			episodeNumber = (double)choice["i16_ep"];
            T_EF48DC26.Msg(choiceID + ": " + factPercent);

            // Entries with an empty id or rate are skipped but still update episodeNumber.
            if (!string.IsNullOrEmpty(choiceID) && !string.IsNullOrEmpty(factPercent))
            {
                m_majorChoices[((int)episodeNumber) - 1].SetFriendPercent(choiceID, factPercent);
                m_minorChoices[((int)episodeNumber) - 1].SetFriendPercent(choiceID, factPercent);
            }
        }

		if (m_showingMajor)
		{
			m_majorChoices[((int)episodeNumber) - 1].Setup(m_showingWorld);
		}
		else
		{
			m_minorChoices[((int)episodeNumber) - 1].Setup(m_showingWorld);
		}

		ShowAllPercents();
    }

    void OnGetWorldChoices(ResponseContext context)
    {
		if (context != null && context.Body != null)
		{
			try
			{
				var body = context.Body.ToString();
				var hashResponse = T_30B8C6F6.jsonDecode(body) as Hashtable;
				var data = hashResponse["d"] as Hashtable;
				var choicesList = data["results"] as ArrayList;

				OnWorldChoicesLoaded(choicesList);

				if (m_requestFailed)
				{
					m_requestFailed = false;
					m_retriesLeft = 3;
				}
			}
			catch (Exception e)
			{
				T_EF48DC26.ErrorMsg("Handled exception in OnGetWorldChoices: " + e.ToString());
				T_EF48DC26.ErrorMsg(e.Message);
				T_EF48DC26.ErrorMsg(e.StackTrace);

				m_requestFailed = true;
			}
		}
		else
		{
			m_requestFailed = true;
		}

		if (m_requestFailed && m_retriesLeft > 0)
		{
			T_EF48DC26.ErrorMsg("World Choices: Recieved null context, retrying: " + m_retriesLeft + " attempts left");

			if (OSuite.AuthenticationManager.Instance.PlayerAccount != null)
			{
				T_EF48DC26.ErrorMsg("PlayerAccount.IsSignedIn() == " + OSuite.AuthenticationManager.Instance.PlayerAccount.IsSignedIn());
			}

			T_38305457.GetWorldChoices(OnGetWorldChoices, EpisodeNumber);
			m_retriesLeft--;
		}
		else
		{
			m_retriesLeft = 3;
			m_requestFailed = false;
		}
    }

	/// <summary>
	/// Same parsing as OnFriendChoicesLoaded, but it stores world percentages and does not log each
	/// entry.
	/// </summary>
	private void OnWorldChoicesLoaded(ArrayList choicesList)
	{
		string choiceID, factPercent;
		double episodeNumber = 1;

		foreach (Hashtable choice in choicesList)
		{
			choiceID = choice["s_factID"].ToString();
			factPercent = choice["f_rate"].ToString();
			episodeNumber = (double)choice["i16_ep"];
			if (!string.IsNullOrEmpty(choiceID) && !string.IsNullOrEmpty(factPercent))
			{
				m_majorChoices[((int)episodeNumber) - 1].SetWorldPercent(choiceID, factPercent);
				m_minorChoices[((int)episodeNumber) - 1].SetWorldPercent(choiceID, factPercent);
			}
		}

		if (m_showingMajor)
		{
			m_majorChoices[((int)episodeNumber) - 1].Setup(m_showingWorld);
		}
		else
		{
			m_minorChoices[((int)episodeNumber) - 1].Setup(m_showingWorld);
		}

		ShowAllPercents();
	}

	/// <summary>
	/// Covers every episode's panels while a request is pending; ShowAllPercents reverses this
	/// after a response is applied.
	/// </summary>
	private void HideAllPercents()
	{
		for (int i = 0; i < m_majorChoices.Length; ++i)
		{
			m_majorChoices[i].HidePercent();
		}
		for (int i = 0; i < m_minorChoices.Length; ++i)
		{
			m_minorChoices[i].HidePercent();
		}
	}

	private void ShowAllPercents()
	{
		for (int i = 0; i < m_majorChoices.Length; ++i)
		{
			m_majorChoices[i].ShowPercent();
		}
		for (int i = 0; i < m_minorChoices.Length; ++i)
		{
			m_minorChoices[i].ShowPercent();
		}
	}
}
