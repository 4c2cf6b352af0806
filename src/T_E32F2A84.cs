using UnityEngine;
using System;
using System.Collections;
using Newtonsoft.Json.Linq;
using OSuite;



/// <summary>
/// Static wrapper that initializes OnlineSuite, signs the player in with a Steam account and tracks
/// the email link status; all state is static.
/// </summary>
public class T_E32F2A84: MonoBehaviour
{

    // storing the sem status so we don't have to check so much
    private static bool m_bSEMLinked = false;
    private static T_D0777F9C m_gameConfig = null;

    /// <summary>
    /// check to see if user is signed into OLS or not
    /// </summary>
    private static bool m_bPlayerInitialized = false;

    /// <summary>
    /// Cached once so each retry in CR_ReAuthUser does not allocate a new wait object.
    /// </summary>
    private static WaitForSeconds m_reAuthDelay = new WaitForSeconds(1.5f);

    private static void TSL_PlayerAccount_SEMsuccess(ResponseContext response)
    {
        SEMAccount.SEMData data;
        SEMAccount.SEMResult result = SEMAccount.ProcessLinkUserResult(response, out data);
        // Only SEM_OK marks the account as linked; any other state, including a failed request,
        // clears the flag.
        m_bSEMLinked = result.state == SEMAccount.SEMState.SEM_OK;
    }
	
    public static bool GetSEMLinkStatus()
    {
        return m_bSEMLinked;
    }
	
    public static void Initialize()
    {
        try
        {
            m_gameConfig = new T_D0777F9C();
            // Initialize the online suite with game config object
            OnlineSuite.Instance.Initialize(m_gameConfig, OnServerOnlineResponse, OnNetworkError);
			// Connection and sign-in handlers are registered after the first connect attempt, so
			// they only cover later state changes.
			ConnectAccount();

			// Setup to update the authentication when the connection state or player state changes
			if(T_A6E913D1.Instance.m_networkManager != null)
			{
				// The method name is spelled as the network manager declares it.
				T_A6E913D1.Instance.m_networkManager.AddConnetionStateChangedDelegate(HandleConnectionStateChanged);
				T_A6E913D1.Instance.m_networkManager.AddSignInStateChangedDelegate(HandleSignInStateChanged);
			}
        }
        catch (Exception e)
        {
            Debug.Log("OLSManager.Initialize error: " + e.Message);
			Debug.Log (e.StackTrace);
        }
    }

    public static void ReInitialize()
	{
        if (!OnlineSuite.Instance.IsInitialized())
            OnlineSuite.Instance.Initialize(m_gameConfig, OnServerOnlineResponse, OnNetworkError);
        ConnectAccount();
    }

	public static void HandleConnectionStateChanged(T_4CC5666A.NetworkState _departureState)
	{
		// Only reinitialize if we are currently initialized
		if((_departureState == T_4CC5666A.NetworkState.Online) && OnlineSuite.Instance.IsInitialized())
		{
			IPlayerAccount account = AuthenticationManager.Instance.PlayerAccount;

			// Re-authenticate OLS if the network state says we are connected, but 
			// OLS didn't actually complete authentication
			// Account will be null if the plugin doesn't reset callbacks
			if((account == null) || !account.IsSignedIn() || !m_bPlayerInitialized)
			{
				Debug.Log("OLSManager.HandleConnectionStateChanged() - attempting to (re)connect account");

				ReInitialize();
			}
		}
		// Connected while OLS is not initialized yet
		else if(_departureState == T_4CC5666A.NetworkState.Online)
		{
			Debug.Log("OLSManager.HandleConnectionStateChanged() - attempting to (re)connect account");

			ReInitialize();
		}
	}

	public static void HandleSignInStateChanged(T_4CC5666A.NetworkState _departureState)
	{
		if((_departureState == T_4CC5666A.NetworkState.Online) && OnlineSuite.Instance.IsInitialized())
		{
			IPlayerAccount account = AuthenticationManager.Instance.PlayerAccount;
			
			// Re-authenticate OLS if the network state says we are connected, but 
			// OLS didn't actually complete authentication
			// Account will be null if the plugin doesn't reset callbacks
			if((account == null) || !account.IsSignedIn() || !m_bPlayerInitialized)
			{
				Debug.Log("OLSManager.HandleSignInStateChanged() - attempting to (re)connect account");
				
				ReInitialize();
			}
		}
		else if(_departureState == T_4CC5666A.NetworkState.Online)
		{
			Debug.Log("OLSManager.HandleSignInStateChanged() - attempting to (re)connect account");

			ReInitialize();
		}
	}

    public static void UpdateCallbacks()
    {
        // if we are authenticated with the platform, but we aren't authenticated with our servers, attempt that now!
        if (AuthenticationManager.Instance.PlayerAccount != null && 
			AuthenticationManager.Instance.PlayerAccount.IsSignedIn() && !m_bPlayerInitialized)
        {
            // Set before InitPlayer runs so it is called once per sign-in, even if InitPlayer
            // later fails.
            m_bPlayerInitialized = true;
            T_38305457.InitPlayer();
        }

        if (T_BED54664.Initialized)
        {
            // Steam callbacks are pumped only after Steam has initialized; calling earlier is not
            // attempted.
            Steamworks.SteamAPI.RunCallbacks();
        }

        try
        {
            if (OnlineSuite.Instance != null)
            {
                OnlineSuite.Instance.Update();
            }
        }
        catch (Exception e)
        {
            Debug.Log("OLSManager.UpdateCallbacks error: " + e.Message);
            Debug.Log(e.StackTrace);
        }
    }

    public static void SubmitEmail(string email, Action<ResponseContext> SEMLinkResponse)
    {
        try
        {
            // Throws and is only logged when no player account is set, so SEMLinkResponse is never
            // invoked in that case.
            SEMAccount.SubmitEmail(AuthenticationManager.Instance.PlayerAccount.GetUID(), email, SEMLinkResponse);
        }
        catch (Exception e)
        {
            Debug.Log("OLSManager.SubmitEmail error: " + e.Message);
            Debug.Log(e.StackTrace);
        }
    }


    public static void ConnectAccount(Action<ResponseContext> SEMLinkResponse = null)
    {
        if (!OnlineSuite.Instance.IsInitialized())
            OnlineSuite.Instance.Initialize(m_gameConfig, OnServerOnlineResponse, OnNetworkError);

        IPlayerAccount account = null;

        // Setup Steam account object
        account = new SteamAccount();
        
        if (account != null && T_BED54664.Initialized)
        {
            try
            {
                AuthenticationManager.Instance.PlayerAccount = account;
                AuthenticationManager.Instance.PlayerAccount.Authenticate();
            }
            catch (System.Exception e)
            {
                Debug.Log("OLSManager.ConnectAccount.Authenticate error: " + e.Message);
                Debug.Log(e.StackTrace);
            }
        }

        // Keeps the new account registered even when Steam is not initialized or Authenticate
        // threw, so later checks see an unsigned account instead of an old one.
        if (AuthenticationManager.Instance.PlayerAccount != account)
		{
            AuthenticationManager.Instance.PlayerAccount = account;
		}
    }


    // new OLS login attempt
    // its error prone and sometimes fail to connect right away due to auth latency
    // so we are putting it in a delay after the auth process
    public static IEnumerator CR_ReAuthUser(int maxAttempts)
    {
        //wait until authentication process is complete
        //best to wait a few more seconds as authentication can still be pending but logged in already yet pelfectly capable of causing the hang. 
        //Risk hanging the game less than speedy load. 
        while (maxAttempts > 0)
        {
            // Waits 1.5 s before each attempt, so n attempts take at least 1.5 * n seconds.
            yield return m_reAuthDelay;
            maxAttempts--;

            Debug.Log("OLS New auth attempt");
            // Expects PlayerAccount to be non-null; ConnectAccount always sets it.
            AuthenticationManager.Instance.PlayerAccount.Authenticate();
            // Lets one frame pass before checking sign-in status.
            yield return null;

            if (AuthenticationManager.Instance.PlayerAccount.IsSignedIn())
            {
                Debug.Log("OLS User successfully authed on delay");
                break;
            }
        }
    }
    public static void ServerOnline(Action<ResponseContext> SEMLinkResponse)
    {
        // if the online suite is loaded and the user is currently signed in to difficult
        IPlayerAccount account = AuthenticationManager.Instance.PlayerAccount;
		
		if(OnlineSuite.Instance.IsInitialized() && account != null && account.IsSignedIn())
        {
		
            SEMAccount.LinkUser(account.GetUID(), SEMLinkResponse);
        }
        else
        {
            // SEND A ONLINE OFFLINE RESPONSE
            ReInitialize();
            account = AuthenticationManager.Instance.PlayerAccount;
            if (!OnlineSuite.Instance.IsInitialized() || account == null || !account.IsSignedIn())
            {
                // Status 0 tells the caller the service is unreachable; 200 is reported without
                // contacting the link service.
                ResponseContext res = new ResponseContext();
                res.StatusCode = 0;
                SEMLinkResponse(res);
            }
            else
            {
                ResponseContext res = new ResponseContext();
                res.StatusCode = 200; // Assume ok
                SEMLinkResponse(res);
            }
        }
    }

    public static bool ProcessServerOnlineResponse(ResponseContext response)
    {
        SEMAccount.SEMData _TmpData;
        SEMAccount.SEMResult result = SEMAccount.ProcessLinkUserResult(response, out _TmpData);

        // States not listed below count as failures; DUPLICATE, PLAYER_ADMIN,
        // LINK_CONFIRMATION_PENDING and SEM_OK return true.
        bool bResult = true; // assume ok
        // process the response and update the UI if needed
        // if you have linked and validated your email through OLS, then you do NOT need to process - no UI should be required
        // if you haven't linked, or unvalidated email OLS returns 200 in SOME cases you MUST process (see the API spec)

        if (result.state == SEMAccount.SEMState.DUPLICATE)
        {
            // my user id is already linked - no UI needed
        }
        else if (result.state == SEMAccount.SEMState.PLAYER_ADMIN)
        {
            // my user id is already linked - no UI needed
        }
        else if (result.state == SEMAccount.SEMState.USERNAME_TAKEN)
        {
            bResult = false;
        }
        else if (result.state == SEMAccount.SEMState.INVALID_USERNAME)
        {
            bResult = false;
        }
        else if (result.state == SEMAccount.SEMState.LINK_CONFIRMATION_PENDING)
        {
            // UI NEEDED
            // has not been validated - we need to ask user to validate
            // we have _TmpData.SEMID
        }
        else if (result.state == SEMAccount.SEMState.LINK_EMAIL_NOT_SENT)
        {
            bResult = false;
            // UI NEEDED - resend email error
        }
        else if (result.state == SEMAccount.SEMState.USER_AGREEMENT_NOT_ACCEPTED)
        {
            //UI NEEDED - User has not accepted the agreement
            bResult = false;
        }
        else if (result.state == SEMAccount.SEMState.SEM_SERVICE_NOT_AVAILABLE)
        {
            bResult = false;
        }
        else if (result.state == SEMAccount.SEMState.INVALID_REQUEST)
        {
            bResult = false;
        }
        else if (result.state == SEMAccount.SEMState.USER_BLOCKED)
        {
            bResult = false;
            // UI NEEDED - block the user we need to tell the user that their account has been blocked
        }
        else if (result.state == SEMAccount.SEMState.SEM_OK) // all good
        {
            // no need for UI
        }
        else if (result.state == SEMAccount.SEMState.NO_CONNECTION)
        {
            bResult = false;
            // we cant connect to the server - tell the player there has been an issue with the servers
        }
        else
        {
            //WAILING: Not Supported
            bResult = false;

			Debug.LogWarning("OLS: SEMService returned with no status (" + result.state + ")");
        }

        return bResult;
    }


    // Once every 30 sec for a bit.
    public static IEnumerator CheckSEMState()
    {
        int cnt = 0;
        // Runs at most five link requests (cnt 0 to 4), 30 seconds apart, stopping early once
        // linked.
        while (!m_bSEMLinked && cnt <= 4)
        {
            SEMAccount.LinkUser(AuthenticationManager.Instance.PlayerAccount.GetUID(), TSL_PlayerAccount_SEMsuccess);
            yield return T_DAEEFD72.Seconds(30);
            cnt++;
        }
        yield return null;
    }

    private static void OnServerOnlineResponse(ResponseContext context)
    {
        if (context != null)
            Debug.Log(context.StatusCode);

		// Only attempt if we are still initialized
        if (OnlineSuite.Instance.IsInitialized() && AuthenticationManager.Instance != null && AuthenticationManager.Instance.PlayerAccount != null)
        {
            SEMAccount.LinkUser(AuthenticationManager.Instance.PlayerAccount.GetUID(), TSL_PlayerAccount_SEMsuccess);
        }
    }

    private static void OnNetworkError(ResponseContext context)
    {
        if (context != null)
            Debug.Log(context.StatusCode);
    }

}
