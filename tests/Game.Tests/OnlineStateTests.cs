/*
 * Drives the game with console commands from the start to the main menu, then turns the network
 * off and on again. After each switch it checks that the menu's scrolling news label, the account
 * button and the offline popup follow the change, with two frames being enough for the menu to
 * update.
 */
using Xunit;

namespace Game.Tests
{
    /// <summary>The main menu's online state follows the connection to Steam's servers.</summary>
    public class OnlineStateTests : EngineTest
    {

        [Fact]
        public void TheMainMenusOnlineStateFollowsTheLossAndReturnOfTheConnection()
        {
            // The splash's alpha is static (one splash a run); a test before may have left it mid-fade.
            typeof(T_EDB11480).GetField("s_currentAlpha", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, 0f);
            Program.BuildFirstScene();
            Program.Run("frames 1400");
            Program.Run("click UIRoot(Clone)/Camera/MainMenuWindow/Title/Continue");
            Program.Run("frames 30");
            T_96E81635 menu = WindowManager.Singleton.GetWindow<TitleWindow>("MainMenuWindow").m_mainMenu;
            Assert.Equal("No news for now.", menu.m_scrollingLabel.text);
            Assert.True(menu.m_seAccountBtn.gameObject.activeSelf);

            // Going offline replaces the news text, hides the account button and shows the same
            // message in a modal popup.
            Program.Run("net off");
            Program.Run("frames 2");
            Assert.Equal("You are offline: Steam choice statistics are unavailable.", menu.m_scrollingLabel.text);
            Assert.False(menu.m_seAccountBtn.gameObject.activeSelf);
            Assert.Equal("You are offline: Steam choice statistics are unavailable.", UIController.Singleton.m_popup.m_popupText.text);

            Program.Run("net on");
            Program.Run("frames 2");
            Assert.Equal("No news for now.", menu.m_scrollingLabel.text);
            Assert.True(menu.m_seAccountBtn.gameObject.activeSelf);
            // The popup is still open after the connection returns, and clicking its button closes
            // the modal.
            Program.Run("click UIRoot(Clone)/Camera/ModalPopup/Message/Buttons/Button1");
            Assert.False(UIController.Singleton.IsModalActive());
        }
    }
}
