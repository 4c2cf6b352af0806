/*
 * Maps Steamworks server connection callbacks onto the inherited network state: a successful
 * connection sets Online, and a connect failure or a disconnect sets Offline. Init must run before
 * any of this happens, because the callbacks are only registered there. The three fields keep
 * those Callback registrations referenced, and ForceUpdateCurrentStatus does nothing beyond the
 * base behaviour.
 */
using Steamworks;

public class ConnectionStatusMonitor : ConnectionInterface
{
    protected Callback<SteamServersConnected_t> m_SteamServersConnected;
	protected Callback<SteamServerConnectFailure_t> m_SteamServerConnectFailure;
	protected Callback<SteamServersDisconnected_t> m_SteamServersDisconnected;

	public override void Init()
	{
		base.Init();
		m_SteamServersConnected = Callback<SteamServersConnected_t>.Create(OnSteamServersConnected );
		m_SteamServerConnectFailure = Callback<SteamServerConnectFailure_t>.Create(OnSteamServersConnectionFailure);
		m_SteamServersDisconnected = Callback<SteamServersDisconnected_t>.Create(OnSteamServersDisconnected);
	}

	void OnSteamServersConnected(SteamServersConnected_t pLogonSuccess)
	{
		SetNetworkState(NetworkState.Online);
	}

	/// <summary>
	/// A failed connect attempt and a later disconnect both end in Offline, so the state cannot
	/// tell the two apart.
	/// </summary>
	void OnSteamServersConnectionFailure(SteamServerConnectFailure_t pLogonSuccess)
	{
		SetNetworkState(NetworkState.Offline);
	}

	void OnSteamServersDisconnected(SteamServersDisconnected_t pLogonSuccess)
	{
		SetNetworkState(NetworkState.Offline);
	}

	public override void ForceUpdateCurrentStatus()
	{
		base.ForceUpdateCurrentStatus();
	}
}
