/*
 * Abstract base that tracks two states, network connection and sign-in, and notifies listeners
 * only when a state actually changes. Subclasses report new states through SetNetworkState and
 * SetSignInState, which store the value, raise the matching event and log it.
 * AddConnetionStateChangedDelegate and AddSignInStateChangedDelegate register a listener at most
 * once and call it at once with the current state.
 */
using UnityEngine;

public abstract class NetworkStatusMonitor
{
    public enum NetworkState
    {
        Online,
        Offline,
        Unknown,
        None
    }

    public delegate void ConnectionStateChanged(NetworkStatusMonitor.NetworkState state);

    /// <summary>
    /// Holds the enum default, Online, until Init or SetNetworkState writes it.
    /// </summary>
    protected NetworkStatusMonitor.NetworkState m_networkState;

    /// <summary>
    /// Starts as Unknown, so the first SetSignInState with any other state raises the event.
    /// </summary>
    protected NetworkStatusMonitor.NetworkState m_signInState = NetworkStatusMonitor.NetworkState.Unknown;

    public NetworkStatusMonitor.NetworkState CurrentNetworkState
    {
        get
        {
            return this.m_networkState;
        }
    }

    public NetworkStatusMonitor.NetworkState CurrentSignInState
    {
        get
        {
            return this.m_signInState;
        }
    }

    protected event NetworkStatusMonitor.ConnectionStateChanged onConnectionStateChangedEvent;

    protected event NetworkStatusMonitor.ConnectionStateChanged onSignInStateChangedEvent;

    public virtual void Init()
    {
        // Seeds the network state from the native call's return value, cast to NetworkState; an
        // override that skips base.Init skips this seeding.
        this.m_networkState = (NetworkStatusMonitor.NetworkState)Native.dll.dg.dllf_56_0(
            95, 282.2f, 2724.6f, 63, 192, 2528.2, 282.2f, -5, 3549.8, 5065.8f,
            21, 0, 0, 315.2753108348135, 21, 0, 55, 3549.8, 1286d, -5,
            -5, 193, -5, 360.8f, 2528.2, 55, 232, 1286d, 2528.2, 81,
            1286d, 232, 55, 315.2753108348135, 5065.8f, 232, 81, 193, 55, 183,
            -5, 1286d, 63, 0, 63, 605.68384f, 282.2f, 192, 360.8f, 232,
            232, 605.68384f, 81, 21, 63, 3549.8, 85, 360.8f, 605.68384f, 605.68384f,
            232, 315.2753108348135, 3549.8, 2528.2, 81, 315.2753108348135, 85, 282.2f, 360.8f, 360.8f,
            193, 193, 183, 193, 5065.8f, 2724.6f, 360.8f, 95, 183, 3549.8);
    }

    /// <summary>
    /// Removing before adding keeps a callback from being registered twice; the immediate call with
    /// the current state means a late listener needs no separate query.
    /// </summary>
    public void AddConnetionStateChangedDelegate(NetworkStatusMonitor.ConnectionStateChanged callback)
    {
        if (callback != null)
        {
            this.onConnectionStateChangedEvent -= callback;
            this.onConnectionStateChangedEvent += callback;
            callback(this.m_networkState);
        }
    }

    public void AddSignInStateChangedDelegate(NetworkStatusMonitor.ConnectionStateChanged callback)
    {
        if (callback != null)
        {
            this.onSignInStateChangedEvent -= callback;
            this.onSignInStateChangedEvent += callback;
            callback(this.m_signInState);
        }
    }

    /// <summary>
    /// Empty hooks for subclasses; the base class does nothing on either call.
    /// </summary>
    public virtual void ForceUpdateCurrentStatus() { }

    public virtual void Update()
    {
    }

    /// <summary>
    /// Repeating the current state does nothing, so listeners only hear real transitions.
    /// </summary>
    protected void SetNetworkState(NetworkStatusMonitor.NetworkState state)
    {
        if (this.m_networkState != state)
        {
            this.m_networkState = state;
            if (this.onConnectionStateChangedEvent != null)
            {
                this.onConnectionStateChangedEvent(state);
            }
            global::UnityEngine.Debug.Log("RespondToOnlineStateChanged() - network state changed to " + state);
        }
    }

    /// <summary>
    /// Same change-only rule as SetNetworkState, applied to the sign-in state and its own event.
    /// </summary>
    protected void SetSignInState(NetworkStatusMonitor.NetworkState state)
    {
        if (state != this.m_signInState)
        {
            this.m_signInState = state;
            if (this.onSignInStateChangedEvent != null)
            {
                this.onSignInStateChangedEvent(state);
            }
            global::UnityEngine.Debug.Log("RespondToSignInStateChanged() - state changed to " + state);
        }
    }
}
