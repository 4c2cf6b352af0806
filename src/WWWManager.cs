/*
 * Sends HTTP requests with Unity's WWW class from coroutines and records outcomes in pooled
 * WebRequest objects that callers can poll. A caller takes a request from GetWebRequestInstance,
 * starts one of the CR_WWWRequest overloads with it, and then watches m_finished. On a transport
 * error each overload shows a retry popup and loops to send again. On a response it passes the
 * text to ProcessResults, which reads the server status and either sets m_success or shows a
 * status-specific popup. The static isConnected flag and the m_popupResult field are shared by
 * every running request.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
// This class is dependent on the Json class. It adds the functionalities to send data at run time during game play to the server. 
public class WWWManager : MonoBehaviour
{
	/// <summary>
	/// Set false when any request hits a transport error and true again when any response reaches
	/// ProcessResults, so it reflects the latest exchange across all requests.
	/// </summary>
	public static bool isConnected = true;
	
	
	/// <summary>
	/// Result holder polled by callers. m_finished becomes true when the outcome is final,
	/// m_success becomes true only for a Success status, m_json holds the raw response text, and
	/// m_results holds its deserialized form.
	/// </summary>
	public class WebRequest
	{
		public bool m_finished;
		public bool m_success;
		public string m_json;
		public ServerResponse m_results;
		
		public ServerResults m_status
		{
			get
			{
				// When nothing has been deserialized, the status reads Error_BadData, so callers
				// can check it after parse failures or transport errors too.
				if(m_results != null)
				{
					return m_results.status;
				}
				else
				{
					return ServerResults.Error_BadData;
				}
			}
		}
		
		/// <summary>
		/// Resets every field so a pooled instance carries nothing over from its previous use.
		/// </summary>
		public void Clear()
		{
			m_finished = false;
			m_success = false;
			m_json = string.Empty;
			m_results = null;
		}
	}
	
	
	
	
	/// <summary>
	/// Answer to the network error popup, shared by all running request coroutines: 0 while
	/// waiting, 1 to retry, -1 to give up. Each coroutine resets it to 0 before sending.
	/// </summary>
	private int m_popupResult = 0;
	
	
	
	
	private static WWWManager s_instance;
	public static WWWManager Singleton
	{
		get { return s_instance; }
	}
	
	/// <summary>
	/// Size of the request pool built in Awake.
	/// </summary>
	private const int cs_max_connections = 10;
	private LinkedNode<WebRequest> m_availableWebRequests;
	private LinkedNodeList<WebRequest> m_webRequests = new LinkedNodeList<WebRequest>();
	
	void Awake()
	{
		// Singleton returns whichever WWWManager ran Awake last; the loop that follows builds a
		// fixed chain of WebRequest nodes.
		s_instance = this;
		
		for(int i = 0; i < cs_max_connections; ++i)
		{
			var result = new WebRequest();
			m_webRequests.AddLast(result);
		}
		
		m_availableWebRequests = m_webRequests.First;
		// AddBefore sets First.Previous to Last and Last.Next to First, closing the chain into a
		// ring so that GetWebRequestInstance never meets a null Next.
		m_availableWebRequests.AddBefore(m_webRequests.Last);
	}

	/// <summary>
	/// Hands out the current node's request and advances around the ring. After cs_max_connections
	/// calls the first request is handed out and cleared again, whatever state it was in.
	/// </summary>
	public WebRequest GetWebRequestInstance()
	{
		WebRequest result = m_availableWebRequests.Value;
		m_availableWebRequests = m_availableWebRequests.Next;
		
		result.Clear();
		return result;
	}
	
	/// <summary>
	/// Posts form to url and loops until the download completes without a transport error or the
	/// popup answer is -1. Yielding the WWW object suspends the coroutine until the download
	/// finishes.
	/// </summary>
	public IEnumerator CR_WWWRequest(string url, WWWForm form, WebRequest request)
	{
		while(true)
		{
			// Prepare our results
			m_popupResult = 0;
			WWW www = null;
			// Send data to the provided url
			try
			{
				www = new WWW(url, form);
			}
			catch(Exception err)
			{
				Debug.Log(err.Message);
			}
			
			yield return www;
	
			// Check if there are errors
			if(www.error != null)
			{
				Debug.LogError("URL "+ url +" had an error.\n" + www.error + "\n"+ www.text);
				// The form body is decoded as UTF-8 only so it can be written to the error log.
				string formData = Encoding.UTF8.GetString(form.data);
				Debug.LogError("Form Data\n" + formData);
				isConnected = false;

				// Wait for them to close out any popups before enabling the network error popup
				while(Main.Singleton.IsPopupActive())
				{
					yield return null;
				}

				// The loading and waiting UI states are recorded before the popup opens, and each
				// is re-enabled after the popup is answered if it was active before.
				var wasLoading = Main.Singleton.IsLoadingActive();
				var wasWaiting = Main.Singleton.IsWaitingActive();

				if(Localization.Has("wwwman.title"))
				{
					Main.Singleton.EnablePopup(Localization.Get("wwwman.title"),
					                           string.Format(Localization.Get("wwwman.msg"), www.error),
					                           Localization.Get("wwwman.retry"), OnErrored, eGameInput.kMenuSelect);
				}
				else
				{
					Main.Singleton.EnablePopup("Connection", "There was a network error, please ensure that you have network connectivity before retrying", "Retry", OnErrored, eGameInput.kMenuSelect);
				}

				// Polls once per frame until OnErrored or OnCancel changes m_popupResult.
				while(m_popupResult == 0)
				{
					yield return null;
				}

				if (wasLoading)
				{
					Main.Singleton.EnableLoadingUI ();
				}
				if (wasWaiting)
				{
					Main.Singleton.EnableWaitingUI (true);
				}

				// A -1 answer ends with a failed, finished request holding whatever text the
				// failed download returned. Any other answer falls through, and the while loop
				// sends again.
				if(m_popupResult == -1)
				{
					request.m_success = false;
					request.m_json = www.text;
					request.m_finished = true;
					yield break;
				}
			}
			// Handle data packaged in JSON format
			else
			{
				// Every response without a transport error, whatever its server status, goes to
				// ProcessResults, which decides m_finished and m_success.
				ProcessResults(www.text, url, request);
				yield break;
			}
		}
	}





	/// <summary>
	/// Same retry flow as the form overload, but sends raw bytes, adding HTTP headers when a
	/// dictionary is given.
	/// </summary>
	public IEnumerator CR_WWWRequest(string url, byte[] playerData, WebRequest request, Dictionary<string, string> headers = null)
	{
		while(true)
		{
			// Prepare our results
			m_popupResult = 0;
			WWW www = null;
			// Send data to the provided url
			try
			{
				if(headers == null)
				{
					www = new WWW(url, playerData);
				}
				else
				{
					www = new WWW(url, playerData, headers);
				}
			}
			catch(Exception err)
			{
				Debug.Log(err.Message);
			}
			
			yield return www;
			
			// Check if there are errors
			if(www.error != null)
			{
				Debug.LogError("URL "+ url +" had an error.\n" + www.error + "\n"+ www.text);
				// The payload is decoded as UTF-8 only for the error log.
				string formData = Encoding.UTF8.GetString(playerData);
				Debug.LogError("Form Data\n" + formData);
				isConnected = false;

				// Wait for them to close out any popups before enabling the network error popup
				while(Main.Singleton.IsPopupActive())
				{
					yield return null;
				}

				var wasLoading = Main.Singleton.IsLoadingActive();
				var wasWaiting = Main.Singleton.IsWaitingActive();
				
				if(Localization.Has("wwwman.title"))
				{
					Main.Singleton.EnablePopup(Localization.Get("wwwman.title"),
					                           string.Format(Localization.Get("wwwman.msg"), www.error),
					                           Localization.Get("wwwman.retry"), OnErrored, eGameInput.kMenuSelect);
				}
				else
				{
					Main.Singleton.EnablePopup("Connection", "There was a network error, please ensure that you have network connectivity before retrying", "Retry", OnErrored, eGameInput.kMenuSelect);
				}
				
				while(m_popupResult == 0)
				{
					yield return null;
				}

				if (wasLoading)
				{
					Main.Singleton.EnableLoadingUI ();
				}
				if (wasWaiting)
				{
					Main.Singleton.EnableWaitingUI (true);
				}

				if(m_popupResult == -1)
				{
					request.m_success = false;
					request.m_json = www.text;
					request.m_finished = true;
					yield break;
				}
			}
			// Handle data packaged in JSON format
			else
			{
				ProcessResults(www.text, url, request);
				yield break;
			}
		}
	}



	/// <summary>
	/// Same retry flow for a request with no body, which Unity's WWW sends as a GET. Its error log
	/// omits the response text.
	/// </summary>
	public IEnumerator CR_WWWRequest(string url, WebRequest request)
	{
		while(true)
		{
			// Prepare our results
			m_popupResult = 0;
			WWW www = null;
			// Send data to the provided url
			try
			{
				www = new WWW(url);
			}
			catch(Exception err)
			{
				Debug.Log(err.Message);
			}
			
			yield return www;

			// Check if there are errors
			if(www.error != null)
			{
				Debug.LogError("URL "+ url +" had an error.\n" + www.error);
				isConnected = false;
				
				// Wait for them to close out any popups before enabling the network error popup
				while(Main.Singleton.IsPopupActive())
				{
					yield return null;
				}
				
				var wasLoading = Main.Singleton.IsLoadingActive();
				var wasWaiting = Main.Singleton.IsWaitingActive();
				
				if(Localization.Has("wwwman.title"))
				{
					Main.Singleton.EnablePopup(Localization.Get("wwwman.title"),
					                           string.Format(Localization.Get("wwwman.msg"), www.error),
					                           Localization.Get("wwwman.retry"), OnErrored, eGameInput.kMenuSelect);
				}
				else
				{
					Main.Singleton.EnablePopup("Connection", "There was a network error, please ensure that you have network connectivity before retrying", "Retry", OnErrored, eGameInput.kMenuSelect);
				}
				
				while(m_popupResult == 0)
				{
					yield return null;
				}

				
				if (wasLoading)
				{
					Main.Singleton.EnableLoadingUI ();
				}
				if (wasWaiting)
				{
					Main.Singleton.EnableWaitingUI (true);
				}
				
				if(m_popupResult == -1)
				{
					request.m_success = false;
					request.m_json = www.text;
					request.m_finished = true;
					yield break;
				}
			}
			// Handle data packaged in JSON format
			else
			{
				ProcessResults(www.text, url, request);
				yield break;
			}
		}
	}




	/// <summary>
	/// Parses the response in two passes. Json.jsonDecode first checks that the text decodes to a
	/// Hashtable (a JSON object), then Newtonsoft deserializes the same text into ServerResponse.
	/// </summary>
	private void ProcessResults(string m_json, string url, WebRequest request)
	{
		try
		{
			// Retreive the parameter(s) from data packaged in JSON format
			isConnected = true;
			// isConnected becomes true as soon as any response text arrives, even if that text
			// then fails to parse.
			request.m_json = m_json;
			Hashtable jsonData = null;
			jsonData = Json.jsonDecode(m_json) as Hashtable;
			// Text that is not a JSON object finishes the request with m_success still false and
			// m_results null, so m_status reads Error_BadData.
			if(jsonData == null)
			{
				Debug.LogWarning("Unable to parse Json file: " + url);
				Debug.LogWarning(m_json);
				request.m_finished = true;
				return;
			}
			request.m_results = Newtonsoft.Json.JsonConvert.DeserializeObject<ServerResponse>(m_json);

			// Every non-success status is logged. The token, database, incorrect-version and
			// update-server statuses show a popup and do not finish the request, while other
			// statuses finish it as failed.
			if(request.m_status != ServerResults.Success)
			{
				// Handle the error data here
				Debug.LogError("Error " + request.m_status.ToString () + "\n" + m_json);

				switch (request.m_status)
				{
				case ServerResults.Error_Token:
					Debug.LogError ("Relog back in");
					Scoreboard.Singleton.CloseWindow ("ScreenBlocker");
					Main.Singleton.EnablePopup (Localization.Get ("wwwman.tokenError"), Localization.Get ("wwwman.token.msg"), Localization.Get ("wwwman.ok"), OnTokenError, eGameInput.kMenuSelect);
					break;
				case ServerResults.Error_staticDBConnect:
				case ServerResults.Error_playerDBConnect:
					Main.Singleton.EnablePopup (Localization.Get ("wwwman.mant"), Localization.Get ("wwwman.mant.msg"), Localization.Get ("wwwman.ok"), OnRestart, eGameInput.kMenuSelect);
					break;
				case ServerResults.Error_IncorrectVersion:
					Scoreboard.Singleton.CloseWindow("ScreenBlocker");
					Main.Singleton.EnablePopup(Localization.Get("wwwman.version"), Localization.Get("wwwman.version.msg"), Localization.Get("wwwman.ok"), OnUpdate, eGameInput.kMenuSelect);
					// Keeps the request unfinished while the version popup, which reopens itself
					// through OnUpdate, stays on screen.
					request.m_finished = false;
					break;
				case ServerResults.Error_UpdateServer:
					Scoreboard.Singleton.CloseWindow("ScreenBlocker");
					Main.Singleton.EnablePopup(Localization.Get("wwwman.supdate"), Localization.Get("wwwman.server.msg"), Localization.Get("wwwman.ok"), OnRestart, eGameInput.kMenuSelect);
					break;
				default:
					request.m_finished = true;
					break;
				}
			}
			else
			{
				request.m_success = true;
				request.m_finished =true;
			}
		}
		catch(Exception err)
		{
			// Any exception during parsing or deserialization still finishes the request, with
			// m_success left false.
			Debug.LogError("Error in WWWManager.ProcessResults:");
			Debug.LogError(err.Message);
			Debug.LogError(err.StackTrace);
			request.m_finished = true;
		}
	}


	//this function is to handle version checks and try again
	void OnUpdate()
	{
		// Dismissing the version popup schedules it to open again, so it keeps coming back.
		StartCoroutine(CR_RepeatVersionPopup());
	}

	/// <summary>
	/// Waits three frames, then reopens the version popup with OnUpdate as its callback again.
	/// </summary>
	IEnumerator CR_RepeatVersionPopup()
	{
		yield return null;
		yield return null;
		yield return null;

		Main.Singleton.EnablePopup(Localization.Get("wwwman.version"), Localization.Get("wwwman.version.msg"), Localization.Get("wwwman.ok"), OnUpdate, eGameInput.kMenuSelect);
	}

	void OnErrored()
	{
		// Retry answer: the waiting CR_WWWRequest loop sends the request again.
		m_popupResult = 1;
	}
	
	void OnCancel()
	{
		// Give-up answer: the waiting CR_WWWRequest ends with a failed, finished request.
		m_popupResult = -1;
	}
	
	void OnTokenError()
	{
		Debug.LogError ("Logout undefined");
	}

	void OnRestart()
	{
		Debug.LogError ("Restart undefined");
	}
}
