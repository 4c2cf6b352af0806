/*
 * Sends game analytics to two backends and fetches scrolling menu text. Init starts the DeltaDNA
 * SDK with the Steam user ID when the game is online. It also creates the shared static attribute
 * and metric logs and hooks up state changes, user changes and tracking setup. Callers fill those
 * logs through AddAttributeToEventLog and AddMetricToEventLog; SubmitMetric then copies them into
 * one event per ready backend and clears them. GetScrollText requests DeltaDNA engagements for the
 * menu's scroll message, and optionally every language's infocast, and two callbacks write the
 * answers to the main menu label or the game state model.
 */
using System;
using System.Collections.Generic;
    
    public class AnalyticsManager : IAnalyticsManager
    {	
		/// <summary>
		/// Passed, with the two URLs below, to StartSDK in Init, OnUserChanged and DDNAInitialize.
		/// </summary>
		public const string DDNA_ENVIRONMENT_KEY = "YOUR_DELTADNA_ENVIRONMENT_KEY";
		public const string DDNA_COLLECT_URL = "https://collectYOUR-ENVIRONMENT-ID.deltadna.net/collect/api";
		public const string DDNA_ENGAGE_URL = "https://engageYOUR-ENVIRONMENT-ID.deltadna.net";
	
		/// <summary>
		/// Pending string parameters for the next SubmitMetric. They are static and shared, so
		/// every caller adds to the same event, and they stay null until Init runs.
		/// </summary>
		protected static Dictionary<string, string> eventAttributes;
		protected static Dictionary<string, double> eventMetrics;
		/// <summary>
		/// Stays false until Init, so attributes and metrics added before then are dropped.
		/// </summary>
		private static bool m_isRecording = false;		
		/// <summary>
		/// Language for which the scroll text was last requested. GetScrollText makes no new
		/// request while it still matches, unless asked for all languages.
		/// </summary>
		private static LanguageCode m_lastLanguageCode;
		
		public AnalyticsManager()
		{
		}
		
		/// <summary>
		/// The SDK starts here only if GetUserID found a Steam ID and the network manager reports
		/// Online; otherwise OnUserChanged or DDNAInitialize can start it later. The scroll and
		/// infocast requests at the end run only if the SDK has started.
		/// </summary>
		protected override void Init()
		{
			AnalyticsSetup.Initialize();
			GetUserID();
			if(!string.IsNullOrEmpty(DeltaDNA.DDNA.Instance.UserID) && GameManager.Instance.m_networkManager != null &&
				GameManager.Instance.m_networkManager.CurrentNetworkState == NetworkManager.NetworkState.Online)
			{
				DeltaDNA.DDNA.Instance.SetLoggingLevel(DeltaDNA.DDNA.Level.DEBUG);
				DeltaDNA.DDNA.Instance.ClientVersion = "1.0.0";
				DeltaDNA.DDNA.Instance.StartSDK(DDNA_ENVIRONMENT_KEY, DDNA_COLLECT_URL, DDNA_ENGAGE_URL);
			}

			// Until these are created, AddAttributeToEventLog and AddMetricToEventLog find them
			// null and do nothing.
			eventAttributes = new Dictionary<string, string>();
			eventMetrics = new Dictionary<string, double>();
			m_isRecording = true;
			friendsChoices = new Dictionary<string, Dictionary<string, bool>>();

			AnalyticsTracking.Init();
			GameManager.Instance.m_gameStateManager.OnValueChange += AnalyticsLogger.OnValueChanged;
			m_lastLanguageCode = Localization.s_language;
			SteamLibraryManager.onUserChanged += OnUserChanged;

			if(DeltaDNA.DDNA.Instance.HasStarted)
			{
				GetScrollText(true);
			}
		}

		/// <summary>
		/// Takes the user ID from Steam again and opens a new session. The SDK is started here only
		/// if it is not already running and an ID is now known.
		/// </summary>
		private void OnUserChanged()
		{
			GetUserID();
			DeltaDNA.DDNA.Instance.NewSession();
			if(!DeltaDNA.DDNA.Instance.HasStarted && !string.IsNullOrEmpty(DeltaDNA.DDNA.Instance.UserID))
			{
				DeltaDNA.DDNA.Instance.SetLoggingLevel(DeltaDNA.DDNA.Level.DEBUG);
				DeltaDNA.DDNA.Instance.ClientVersion = "1.0.0";
				DeltaDNA.DDNA.Instance.StartSDK(DDNA_ENVIRONMENT_KEY, DDNA_COLLECT_URL, DDNA_ENGAGE_URL);
			}
		}
		
		/// <summary>
		/// Both backends get the same accumulated parameters, and each is sent only if its
		/// Should... check passes. The logs are cleared afterwards in every case, so parameters
		/// never carry over into the next event. Example: AddAttributeToEventLog("a","x") then
		/// SubmitMetric("m") sends m with a=x to each ready backend and leaves both logs empty.
		/// </summary>
		protected override void SubmitMetric(string metricId) {
			OSuite.Metric metric = new OSuite.Metric(metricId);
			if (ShouldReportEventToOnlineSuite(metricId))
			{
				if (eventAttributes != null && eventAttributes.Count > 0)
				{
					foreach (KeyValuePair<string, string> kvpair in eventAttributes) {
						metric.SetProperty(kvpair.Key, kvpair.Value);
					}
				}
				if (eventMetrics != null && eventMetrics.Count > 0)
				{
					foreach (KeyValuePair<string, double> kvpair in eventMetrics) {
						metric.SetProperty(kvpair.Key, kvpair.Value);
					}
				}

				// Flush is called after every single metric rather than leaving it queued.
				OSuite.OnlineSuite.Instance.MetricAppender.AddMetric(metric);
				OSuite.OnlineSuite.Instance.MetricAppender.Flush(); 
			}
            if (ShouldReportEventToDeltaDNA(metricId))
            {
                var eventToSend = new DeltaDNA.GameEvent(metricId);
                if (eventAttributes != null && eventAttributes.Count > 0) {
                    foreach (KeyValuePair<string, string> kvpair in eventAttributes) {
					eventToSend.AddParam(kvpair.Key, kvpair.Value);
                    }
                }
                if (eventMetrics != null && eventMetrics.Count > 0) {
                    foreach (KeyValuePair<string, double> kvpair in eventMetrics) {
				    eventToSend.AddParam(kvpair.Key, kvpair.Value);
                    }
                }

                // Upload follows every recorded event in the same way.
                DeltaDNA.DDNA.Instance.RecordEvent(eventToSend);
                DeltaDNA.DDNA.Instance.Upload();
            }
            
			eventAttributes.Clear();
			eventMetrics.Clear();
			
		}

		/// <summary>
		/// True only when the suite is initialized and a player account exists and is signed in.
		/// </summary>
		public static bool ShouldReportEventToOnlineSuite(string metricId)
		{
			if (!OSuite.OnlineSuite.Instance.IsInitialized() ||
				OSuite.AuthenticationManager.Instance.PlayerAccount == null ||
				!OSuite.AuthenticationManager.Instance.PlayerAccount.IsSignedIn()) {
					return false;
			}
			return true;
		}
		/// <summary>
		/// True exactly when the DeltaDNA SDK has started.
		/// </summary>
		public static bool ShouldReportEventToDeltaDNA(string metricId)
		{
			if(!DeltaDNA.DDNA.Instance.HasStarted) {
				return false;
			}
			return true;
		}
		
		protected override void SetCommonDataValuesSubmitted(bool recordCommonDataValues)
		{
			if(recordCommonDataValues)
			{
			}
			else
			{
			}
		}
		
		/// <summary>
		/// Stops and restarts the SDK with the same settings Init uses, without checking network
		/// state or user ID.
		/// </summary>
		public static void DDNAInitialize()
		{
			DeltaDNA.DDNA.Instance.StopSDK();
			DeltaDNA.DDNA.Instance.SetLoggingLevel(DeltaDNA.DDNA.Level.DEBUG);
			DeltaDNA.DDNA.Instance.ClientVersion = "1.0.0";
			DeltaDNA.DDNA.Instance.StartSDK(DDNA_ENVIRONMENT_KEY, DDNA_COLLECT_URL, DDNA_ENGAGE_URL);
		}
		
		/// <summary>
		/// Dictionary.Add throws on a duplicate key and the empty catch swallows it, so the first
		/// value for a key stands until SubmitMetric clears the log.
		/// </summary>
		public static void AddAttributeToEventLog(string key, string value)
		{
			try
			{
				if(eventAttributes != null && m_isRecording)
				{
					eventAttributes.Add(key, value);
				}
			}
			catch {}
		}

		/// <summary>
		/// Same rules as AddAttributeToEventLog, for numeric values.
		/// </summary>
		public static void AddMetricToEventLog(string key, double value)
		{
			try
			{
				if(eventMetrics != null && m_isRecording)
				{
					eventMetrics.Add(key, value);
				} 
			}
			catch {}
		}

		public static bool IsDDNAInitialized()
		{
			return DeltaDNA.DDNA.Instance.HasStarted;
		}

		
	//============================================================================
	// D E L T A D N A   U S E R   I D   S T U F F
	//============================================================================

		public void GetUserID()
		{
			// Without Steam initialized, the user ID is left as it was, and Init may then skip
			// starting the SDK.
			if(SteamManager.Initialized)
			{
				DeltaDNA.DDNA.Instance.UserID = Steamworks.SteamUser.GetSteamID().ToString();
			}
		}
		
		/// <summary>
		/// Checks run in this order. With network functionality blocked, it returns with no change.
		/// If the SDK has not started or the network is offline, the label shows the default text
		/// key. An unchanged language without getAll returns with no request. With getAll, every
		/// language's infocast is requested first, then the current language's scroll text.
		/// Example: switching from EN to FR with getAll false sends one "fr" request, answered in
		/// OnScrollTextReceived.
		/// </summary>
		public static void GetScrollText(bool getAll)
		{
            if (SteamLibraryManager.BlockNetworkFunctionality)
            {
                return;
            }

			LanguageCode currentLanguageCode = Localization.s_language;
			
			if(!DeltaDNA.DDNA.Instance.HasStarted || GameManager.Instance.m_networkManager.CurrentNetworkState == NetworkManager.NetworkState.Offline)
			{
                WindowManager.Singleton.GetWindow<TitleWindow>("MainMenuWindow").m_mainMenu.m_scrollingLabel.textKey = "INFOCAST_DEFAULT";
				return;
			}
            
			if(m_lastLanguageCode == currentLanguageCode && !getAll)
			{
				return;
			}
			
			if(getAll)
			{
				DeltaDNA.DDNA.Instance.RequestEngagement(new DeltaDNA.Engagement("en"), OnInfocastReceived);
				DeltaDNA.DDNA.Instance.RequestEngagement(new DeltaDNA.Engagement("du"), OnInfocastReceived);
				DeltaDNA.DDNA.Instance.RequestEngagement(new DeltaDNA.Engagement("spM"), OnInfocastReceived);
				DeltaDNA.DDNA.Instance.RequestEngagement(new DeltaDNA.Engagement("sp"), OnInfocastReceived);
				DeltaDNA.DDNA.Instance.RequestEngagement(new DeltaDNA.Engagement("fr"), OnInfocastReceived);
				DeltaDNA.DDNA.Instance.RequestEngagement(new DeltaDNA.Engagement("it"), OnInfocastReceived);
				DeltaDNA.DDNA.Instance.RequestEngagement(new DeltaDNA.Engagement("pr"), OnInfocastReceived);
				DeltaDNA.DDNA.Instance.RequestEngagement(new DeltaDNA.Engagement("cn"), OnInfocastReceived);
			}
			
			// Set before any reply arrives, so a failed request for this language is not repeated
			// until the language changes or getAll is passed.
			m_lastLanguageCode = currentLanguageCode;
			
			DeltaDNA.Engagement engagement;
			// Each listed language maps to one engagement name; any other language falls back to
			// the English one.
			switch(currentLanguageCode)
			{
			case LanguageCode.EN:
				engagement = new DeltaDNA.Engagement("en");
				break;
			case LanguageCode.DE:
				engagement = new DeltaDNA.Engagement("du");
				break;
			case LanguageCode.ES_MX:
				engagement = new DeltaDNA.Engagement("spM");
				break;
			case LanguageCode.ES:
				engagement = new DeltaDNA.Engagement("sp");
				break;
			case LanguageCode.FR:
				engagement = new DeltaDNA.Engagement("fr");
				break;
			case LanguageCode.IT:
				engagement = new DeltaDNA.Engagement("it");
				break;
			case LanguageCode.PT:
				engagement = new DeltaDNA.Engagement("pr");
				break;
			case LanguageCode.ZH_HANS:
				engagement = new DeltaDNA.Engagement("cn");
				break;
			default:
				engagement = new DeltaDNA.Engagement("en");
				break;
			}

            DeltaDNA.DDNA.Instance.RequestEngagement(engagement, OnScrollTextReceived);
		}
		
		/// <summary>
		/// A null response leaves the label unchanged. A message replaces the label text and clears
		/// its text key. A missing message, or network functionality blocked by the time the reply
		/// arrives, restores the default key.
		/// </summary>
		private static void OnScrollTextReceived(Dictionary<String, object> response)
		{
			if(response != null)
			{
				object message;

				response.TryGetValue("message", out message);
                if (message != null && !SteamLibraryManager.BlockNetworkFunctionality)
                {
                    WindowManager.Singleton.GetWindow<TitleWindow>("MainMenuWindow").m_mainMenu.m_scrollingLabel.textKey = string.Empty;
                    WindowManager.Singleton.GetWindow<TitleWindow>("MainMenuWindow").m_mainMenu.m_scrollingLabel.text  = message.ToString();
                }
                else
                {
                    WindowManager.Singleton.GetWindow<TitleWindow>("MainMenuWindow").m_mainMenu.m_scrollingLabel.textKey = "INFOCAST_DEFAULT";
                }
			}
		}

		/// <summary>
		/// A failed request (a null response) or a message without a heading stores nothing.
		/// </summary>
		private static void OnInfocastReceived(Dictionary<String, object> response)
		{
			object message;
			object heading;

			// The heading is cast to string, so a heading of another type would throw here.
			if(response != null && response.TryGetValue("message", out message) && message != null && response.TryGetValue("heading", out heading) && heading != null)
			{
                GameManager.Instance.m_gameStateManager.GetCurrentModel().ModifyAddInfoCastValue((string)heading, message.ToString());
			}
		}
		
	//=========================================================================
	// E V E N T   L O G G I N G   S T U F F
	//=========================================================================

		public static void FinishCurrentLevel()
		{
			// Each fallback entry of the loaded level counts only if its condition holds and its
			// variable is set; that variable is then added as a major or minor choice when the
			// model lacks it. The matching logger runs once afterwards, and only if something was
			// added.
			bool madeMajorChoice = false;
			bool madeMinorChoice = false;
			
			// If any manager is missing, the scan is skipped and both flags stay false, so nothing
			// is logged.
			if(GameManager.Instance != null && GameManager.Instance.m_levelManager != null && 
				GameManager.Instance.m_gameDataManager != null && GameManager.Instance.m_gameStateManager != null)
			{
				LoadLevel currentLoadLevel = GameManager.Instance.m_levelManager.CurrentLoadedLevel;
				
				_1C948E24B.T_D81BBCF4 levelData = GameManager.Instance.m_gameDataManager.GetLevelObjectFromLoadLevel(currentLoadLevel);
				if(levelData != null)
				{
					foreach(_1C948E24B.T_AFB8A2FB entry in levelData.analyticFallbackObjects)
					{
						if(GameManager.Instance.m_gameStateManager.EvaluateConditional(entry.fallbackCondition) && !string.IsNullOrEmpty(entry.fallbackVariable))
						{
							GameStateModel stateModel = GameManager.Instance.m_gameStateManager.GetCurrentModel();
							if(stateModel != null)
							{
								if(entry.isMajorChoice && !stateModel.HasMajorChoice(entry.fallbackVariable))
								{
									stateModel.AddMajorChoice(entry.fallbackVariable);
									madeMajorChoice = true;
								}
								else if(!stateModel.HasMinorChoice(entry.fallbackVariable))
								{
									stateModel.AddMinorChoice(entry.fallbackVariable);
									madeMinorChoice = true;
								}
							}
						}
					}
				}
			}

			if(madeMajorChoice)
			{
				AnalyticsLogger.LogMajorChoices();
			}

			if(madeMinorChoice)
			{
				AnalyticsLogger.LogMinorChoices();
			}
		}

		/// <summary>
		/// Null until Init replaces it with an empty dictionary.
		/// </summary>
		public static Dictionary<string, Dictionary<string, bool>> friendsChoices = null;
	}
