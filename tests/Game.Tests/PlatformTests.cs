/*
 * Checks the network monitor's reports as Steam's server connection is lost and regained, how it
 * treats repeated listeners and states, and how a choice arrow shows its percent. Start builds the
 * first scene and runs a single frame. After that, a listener added later is told the current
 * state at once, which is why the first test's list starts with Online before any disconnect.
 */
using System.Collections.Generic;
using Steamworks;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class PlatformTests : EngineTest
    {
        private static GameManager Start()
        {
            Program.BuildFirstScene();
            Engine.Frame();
            return GameManager.Instance;
        }

        [Fact]
        public void LosingAndRegainingTheSteamConnectionTellsTheListeners()
        {
            GameManager game = Start();
            var heard = new List<NetworkStatusMonitor.NetworkState>();
            // Adding the listener reports the current state, Online, straight away, so it becomes
            // the first entry heard.
            game.m_networkManager.AddConnetionStateChangedDelegate(heard.Add);

            SteamClient.DisconnectServers();
            Engine.Frame();
            Assert.Equal(NetworkStatusMonitor.NetworkState.Offline, game.m_networkManager.CurrentNetworkState);
            SteamClient.ConnectServers();
            Engine.Frame();

            Assert.True(SteamManager.Initialized);
            Assert.Equal(new[] { NetworkStatusMonitor.NetworkState.Online, NetworkStatusMonitor.NetworkState.Offline, NetworkStatusMonitor.NetworkState.Online }, heard);
        }

        [Fact]
        public void AFailedConnectIsOfflineAndARepeatedStateOrListenerIsNotToldTwice()
        {
            GameManager game = Start();
            var heard = new List<NetworkStatusMonitor.NetworkState>();
            NetworkStatusMonitor.ConnectionStateChanged listener = heard.Add;
            game.m_networkManager.AddConnetionStateChangedDelegate(listener);
            // Adding the same listener twice and adding a null one raise no error. The list is
            // cleared to drop the state reported when the listener was added.
            game.m_networkManager.AddConnetionStateChangedDelegate(listener);
            game.m_networkManager.AddConnetionStateChangedDelegate(null);
            heard.Clear();

            // A failed connect followed by a disconnect gives a single Offline report, even though
            // the listener was added twice.
            SteamClient.FailConnect();
            SteamClient.DisconnectServers();
            Engine.Frame();

            Assert.Equal(new[] { NetworkStatusMonitor.NetworkState.Offline }, heard);
            NetworkStatusMonitor.NetworkState signIn = NetworkStatusMonitor.NetworkState.None;
            // The sign-in listener is called as soon as it is added, with Unknown replacing the
            // None the local started with.
            game.m_networkManager.AddSignInStateChangedDelegate(state => signIn = state);
            Assert.Equal(NetworkStatusMonitor.NetworkState.Unknown, signIn);
        }

        [Fact]
        public void AChoiceArrowShowsItsRoundedPercentAndMarksOnlyThePlayersPick()
        {
            var arrow = new GameObject("arrow").AddComponent<T_ButlerArrow>();
            arrow.m_dash = arrow.gameObject.AddComponent<UILabel>();
            arrow.m_choice = new GameObject("choice").AddComponent<UILabel>();
            arrow.m_percent = new GameObject("percent").AddComponent<UILabel>();
            arrow.m_chosen = new GameObject("chosen").AddComponent<UI2DSprite>();
            // Setup(true, true) shows the world percent rounded, so 0.456 becomes 46%, and marks
            // the arrow chosen with the chosen colour index. Setup(false, false) shows the friend
            // percent, so 0.2 becomes 20%, and hides the mark.
            arrow.SetWorldPercent(0.456f);
            arrow.SetFriendPercent(0.2f);

            arrow.Setup(true, true);
            Assert.Equal("46%", arrow.m_percent.text);
            Assert.Equal(1f, arrow.m_chosen.alpha);
            Assert.Equal(T_ButlerArrow.c_chosenColorIndex, arrow.m_choice.insideColorIndex);

            arrow.Setup(false, false);
            Assert.Equal("20%", arrow.m_percent.text);
            Assert.Equal(0f, arrow.m_chosen.alpha);
            Assert.Equal(T_ButlerArrow.c_nonChosenColorIndex, arrow.m_dash.insideColorIndex);
        }
    }
}
