/*
 * Checks achievement unlocking, analytics event logging, the account email panel, the choices
 * statistics window and the web request helper, each against a started first scene. Tests boot
 * through Start, then drive the game by setting values on the current game state model or calling
 * UI handlers, advancing time with Frames. The web request tests pair a LoopbackServer with
 * RunUntil. The server answers on a background task from a fixed list of replies, while RunUntil
 * pumps engine frames until the request's coroutine sets a flag. Assertions read back Steam stats,
 * the collected analytics events, label texts and request fields.
 */
using System.Collections.Generic;
using System.Linq;
using Steamworks;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class AchievementAndAccountTests : EngineTest
    {
        /// <summary>
        /// Runs one engine frame after building the scene before reading GameManager.Instance.
        /// Tests that need menus or windows add their own Frames after this.
        /// </summary>
        private static GameManager Start()
        {
            Program.BuildFirstScene();
            Engine.Frame();
            return GameManager.Instance;
        }

        [Fact]
        public void AnAchievementUnlocksOnceWhenItsGameStateConditionIsMet()
        {
            GameManager game = Start();
            GameStateModel model = game.m_gameStateManager.GetCurrentModel();

            // The counter goes 1, 2, 3, and the achievement is read between the first and second
            // sets. It must still be locked at 1 and unlocked after 3. The analytics test shows a
            // single set to 2 already logs achievement_get.
            model.SetValue("E1_TalkedToNeighbour", 1);
            SteamUserStats.GetAchievement("ACH_TALKATIVE", out bool early);
            model.SetValue("E1_TalkedToNeighbour", 2);
            model.SetValue("E1_TalkedToNeighbour", 3);

            Assert.False(early);
            SteamUserStats.GetAchievement("ACH_TALKATIVE", out bool unlocked);
            Assert.True(unlocked);
            // i32_Tachievements reads 1 after two sets that both meet the condition (2, then 3),
            // so the second one does not unlock or count again.
            Assert.Equal(1f, game.m_gameStateManager.GetFloatValue("i32_Tachievements", 0f));
        }
    
        [Fact]
        public void EachLoggedEventIsRecordedWithItsParameters()
        {
            GameManager game = Start();
            // Two frames run before the baseline count is taken, so events logged during startup
            // are already in Collected and Skip(before) leaves them out.
            Frames(2);
            int before = DeltaDNA.DDNA.Instance.Collected.Count;

            T_AnalyticsManager.LogSessionStart(true, false);
            T_AnalyticsManager.LogMajorChoices();
            T_AnalyticsManager.LogEpisodeFinished();
            T_AnalyticsManager.LogGraffiti("Tag_Locker");
            T_AnalyticsManager.LogSMS(true, 3, 40);
            // Raising the counter to 2 unlocks ACH_TALKATIVE, which must log achievement_get as
            // the sixth event, after the five direct log calls.
            game.m_gameStateManager.GetCurrentModel().SetValue("E1_TalkedToNeighbour", 2);

            var sent = DeltaDNA.DDNA.Instance.Collected.Skip(before).ToList();
            // Names are compared in call order. sent[3] and sent[5] index into that same order, so
            // reordering the calls above breaks both parameter checks.
            Assert.Equal(new[] { "sessionStart", "majorChoices", "episodeFinished", "graffiti", "diary_sms", "achievement_get" }, sent.Select(e => e.Name));
            Assert.Equal("Tag_Locker", sent[3].Parameters["s_graffiti"]);
            Assert.Equal("ACH_TALKATIVE", sent[5].Parameters["s_achievement_id"]);
        }
    
        /// <summary>
        /// Three frames let the main menu window come up before its account panel is fetched. Setup
        /// and one more frame then prepare the panel, so each email test starts from a freshly set
        /// up panel.
        /// </summary>
        private static AddEmailPanel OpenEmailPanel()
        {
            Start();
            Frames(3);
            AddEmailPanel panel = WindowManager.Singleton.GetWindow<TitleWindow>("MainMenuWindow").m_mainMenu.m_seAccountUI;
            panel.Setup();
            Frames(1);
            return panel;
        }

        [Fact]
        public void AValidEmailIsLinkedToTheAccountAndThePanelReportsIt()
        {
            AddEmailPanel panel = OpenEmailPanel();
            // A GUID in the address means no two runs submit the same email.
            panel.m_emailInput.value = "max." + System.Guid.NewGuid().ToString("N") + "@example.com";
            panel.AcceptPressed();
            Frames(2);

            // Both the localization key and its resolved English text are checked.
            Assert.Equal("MAINMENU_UI_SEA_EMAILSENT", panel.m_outputLabel.textKey);
            Assert.Equal("A confirmation email has been sent.", panel.m_outputLabel.text);
        }

        [Fact]
        public void AnEmptyOrMalformedEmailIsRefusedWithoutARequest()
        {
            AddEmailPanel panel = OpenEmailPanel();
            // An empty field must leave the label text unchanged: no message and no request. An
            // address without a dotted domain instead shows the validation message.
            string before = panel.m_outputLabel.text;
            panel.m_emailInput.value = "";
            panel.AcceptPressed();
            Frames(2);
            Assert.Equal(before, panel.m_outputLabel.text);

            panel.m_emailInput.value = "max@example";
            panel.AcceptPressed();
            Frames(2);
            Assert.Equal("Please enter a valid email address.", panel.m_outputLabel.text);
        }
    
        /// <summary>
        /// Sets E1_S01B_STATS_ATTACKGUY to 2 and sends that key as the only entry of the first list
        /// (the second list is empty) before opening ChoicesWindow. The window therefore has a
        /// player pick and stats to show. Two frames let it fill in.
        /// </summary>
        private static T_35562F97 OpenChoicesWindow()
        {
            GameManager game = Start();
            Frames(3);
            game.m_gameStateManager.GetCurrentModel().SetValue("E1_S01B_STATS_ATTACKGUY", 2);
            T_AnalyticsManager.SendChoicesToServer(new List<string> { "E1_S01B_STATS_ATTACKGUY" }, new List<string>());
            WindowManager.Singleton.OpenWindow("ChoicesWindow");
            Frames(2);
            return WindowManager.Singleton.GetWindow<T_35562F97>("ChoicesWindow");
        }

        [Fact]
        public void TheChoicesWindowShowsWorldAndFriendsPercentsAndMarksThePlayersPick()
        {
            T_35562F97 window = OpenChoicesWindow();
            // The first major choice's first choice has two options. Index 0 is read as the option
            // not taken, index 1 as the attack option the player picked.
            T_ButlerArrow ran = window.m_majorChoices[0].m_choices[0].m_options[0];
            T_ButlerArrow attacked = window.m_majorChoices[0].m_choices[0].m_options[1];

            Assert.Equal("First Day", window.m_episodeTitle.text);
            // World stats put the whole share on the attack option. Its percent label is enabled,
            // and its m_chosen mark is fully opaque while the other option's is fully transparent.
            Assert.Equal(new[] { "0%", "100%" }, new[] { ran.m_percent.text, attacked.m_percent.text });
            Assert.True(attacked.m_percent.enabled);
            Assert.Equal(1f, attacked.m_chosen.alpha);
            Assert.Equal(0f, ran.m_chosen.alpha);

            // Switching to friends' stats redraws the same option labels; here both read 0%.
            window.FriendsStatsPressed();
            Frames(2);
            Assert.Equal(new[] { "0%", "0%" }, new[] { ran.m_percent.text, attacked.m_percent.text });
        }

        [Fact]
        public void TheChoicesWindowShowsItsOfflineMessageWhenTheConnectionDrops()
        {
            T_35562F97 window = OpenChoicesWindow();
            // Dropping the Steam server connection with the window open must, within two frames,
            // show the scrolling panel with the offline message and enable the popup.
            SteamClient.DisconnectServers();
            Frames(2);

            Assert.True(window.m_scrollingPanel.gameObject.activeSelf);
            Assert.StartsWith("You are offline", window.m_scrollingLabel.text);
            Assert.True(UIController.Singleton.PopupEnabled());
        }
    
        /// <summary>A server on this machine that answers each request with the next of its replies and keeps what it was sent.</summary>
        private sealed class LoopbackServer : System.IDisposable
        {
            /// <summary>
            /// Bound to the single prefix in Url. Closing it in Dispose makes any GetContext still
            /// waiting on the reply task fail, which ends that task.
            /// </summary>
            private readonly System.Net.HttpListener m_listener = new System.Net.HttpListener();
            /// <summary>
            /// Request bodies in arrival order, appended from the reply task. Tests read an entry
            /// only after the request that produced it has finished.
            /// </summary>
            public readonly List<string> Received = new List<string>();
            public readonly string Url;

            /// <summary>
            /// Each tuple is the status and body for one request, used in order. The loop serves
            /// exactly replies.Length requests and then ends.
            /// </summary>
            public LoopbackServer(params (int status, string body)[] replies)
            {
                // Binding to port 0 lets the system choose a free port. It is read back and the
                // probe stopped so HttpListener can take that port.
                var probe = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
                probe.Start();
                int port = ((System.Net.IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                Url = "http://127.0.0.1:" + port + "/service/";
                m_listener.Prefixes.Add(Url);
                m_listener.Start();
                // Replies are served on a pool thread so the test thread stays free to pump engine
                // frames while the request coroutine waits.
                System.Threading.Tasks.Task.Run(() =>
                {
                    foreach (var (status, body) in replies)
                    {
                        var context = m_listener.GetContext();
                        // The whole body is read before replying. A form with one field arrives as
                        // "player=max", and the single byte 65 arrives as "A".
                        using (var reader = new System.IO.StreamReader(context.Request.InputStream)) Received.Add(reader.ReadToEnd());
                        context.Response.StatusCode = status;
                        byte[] bytes = System.Text.Encoding.UTF8.GetBytes(body);
                        context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                        context.Response.Close();
                    }
                });
            }

            public void Dispose() => m_listener.Close();
        }

        /// <summary>
        /// Pumps one engine frame and sleeps 2 ms per round until done returns true, stopping
        /// silently after 500 rounds. A timeout therefore shows up only as the following assertions
        /// failing.
        /// </summary>
        private static void RunUntil(System.Func<bool> done)
        {
            for (int i = 0; i < 500 && !done(); i++)
            {
                Engine.Frame();
                System.Threading.Thread.Sleep(2);
            }
        }

        [Fact]
        public void AWebRequestSendsItsFormToThisMachineAndReadsTheResultCode()
        {
            Start();
            // Two replies for the two requests below. JSON status 1 maps to ServerResults.Success;
            // status -1000 maps to Error_BadData with m_success false, even though the HTTP status
            // is 200.
            using var server = new LoopbackServer((200, "{\"status\": 1}"), (200, "{\"status\": -1000}"));
            var form = new WWWForm();
            form.AddField("player", "max");
            WWWManager.WebRequest request = WWWManager.Singleton.GetWebRequestInstance();
            // The request runs as a coroutine on WWWManager, so it advances only as RunUntil pumps
            // frames.
            WWWManager.Singleton.StartCoroutine(WWWManager.Singleton.CR_WWWRequest(server.Url, form, request));
            RunUntil(() => request.m_finished);

            Assert.True(request.m_success);
            Assert.Equal(ServerResults.Success, request.m_status);
            Assert.Equal("player=max", server.Received[0]);

            WWWManager.WebRequest refused = WWWManager.Singleton.GetWebRequestInstance();
            // This overload posts raw bytes instead of a form.
            WWWManager.Singleton.StartCoroutine(WWWManager.Singleton.CR_WWWRequest(server.Url, new byte[] { 65 }, refused));
            RunUntil(() => refused.m_finished);
            Assert.False(refused.m_success);
            Assert.Equal(ServerResults.Error_BadData, refused.m_status);
        }

        [Fact]
        public void AFailedWebRequestAsksThroughItsPopupAndSendsAgainOnRetry()
        {
            Start();
            // The first reply is a 500 with body "down", which fails the send and raises the
            // popup. The second, a good reply, answers the retried send.
            using var server = new LoopbackServer((500, "down"), (200, "{\"status\": 1}"));
            WWWManager.WebRequest request = WWWManager.Singleton.GetWebRequestInstance();
            WWWManager.Singleton.StartCoroutine(WWWManager.Singleton.CR_WWWRequest(server.Url, new byte[] { 65 }, request));
            RunUntil(() => UIController.Singleton.IsPopupActive());

            Assert.False(WWWManager.isConnected);
            Assert.Equal("Retry", UIController.Singleton.m_popup.m_buttons[0].m_label.text);
            // Button1Clicked presses the first button, labelled Retry, which sends the same bytes
            // again. That is why both recorded bodies are "A".
            UIController.Singleton.m_popup.Button1Clicked();
            RunUntil(() => request.m_finished);

            Assert.True(request.m_success);
            // isConnected is false after the failed send and true again once the retry succeeds.
            Assert.True(WWWManager.isConnected);
            Assert.Equal(new[] { "A", "A" }, server.Received);
        }
    }
}
