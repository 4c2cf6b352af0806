/*
 * Checks that a label already on screen changes its text when the language switches, without the
 * menu being reopened.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>The views' labels carry their text keys.</summary>
    public class LocalizationTests : EngineTest
    {
        [Fact]
        public void SwitchingTheLanguageChangesTheMainMenusLabels()
        {
            Program.BuildFirstScene();
            // These frames let the start-up run until the title's Continue button can be clicked
            // to open the main menu.
            Frames(1400);
            Program.Run("click UIRoot(Clone)/Camera/MainMenuWindow/Title/Continue");
            Frames(60);
            UILabel play = GameObject.Find("UIRoot(Clone)/Camera/MainMenuWindow/MainMenu/Buttons/Play/Label").GetComponent<UILabel>();
            Assert.Equal("Play", play.text);

            Assert.True(Localization.TrySetLanguage(LanguageCode.FR));
            Assert.Equal("Jouer", play.text);
        }
    }
}
