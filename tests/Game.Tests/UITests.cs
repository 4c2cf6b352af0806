/*
 * Tests for the UI layer: localized labels, button clicks, tweens, the screen fade and a component
 * that hides its object unless it is kept active. Label text follows the language held by
 * Localization, which is shared state, so Dispose puts it back to English after each test. Several
 * tests go through Program.Run commands such as "show" and "click", which act on objects found by
 * name in the scene.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class UITests : EngineTest
    {
        /// <summary>
        /// Receiver is the target of a button's EventDelegate, and it counts how many times Clicked
        /// has run.
        /// </summary>
        private class Receiver : MonoBehaviour
        {
            public int clicks;
            public void Clicked() { clicks++; }
        }

        public override void Dispose()
        {
            Localization.TrySetLanguage(LanguageCode.EN);
            base.Dispose();
        }

        /// <summary>
        /// A label's text is looked up from its textKey, so the helper sets only the key.
        /// </summary>
        private static UILabel Label(string key)
        {
            UILabel label = new GameObject("Label").AddComponent<UILabel>();
            label.textKey = key;
            return label;
        }

        [Fact]
        public void LabelsShowTheirKeysTextAndFollowTheLanguage()
        {
            Program.BuildFirstScene();
            UILabel label = Label("GLOBAL_CODE_OKAY");
            Assert.Equal("Okay", label.text);
            Assert.True(Localization.TrySetLanguage(LanguageCode.FR));
            // Changing the language updates a label that already exists, with no new assignment of
            // its key.
            Assert.Equal("D'accord", label.text);
            Program.Run("show");
            // The scene listing shows each object's name, component and current text, so the label
            // appears with its French text.
            Assert.Contains("Label [UILabel] \"D'accord\"", Log.ToString());
        }

        [Fact]
        public void MissingKeysShowTheKeyAndUnknownLanguagesAreRefused()
        {
            Program.BuildFirstScene();
            // A key with no entry shows as the key itself.
            Assert.Equal("NO_SUCH_KEY", Label("NO_SUCH_KEY").text);
            Assert.False(Localization.Has("NO_SUCH_KEY"));
            // A language outside GetValidLanguages is refused, and the current language stays
            // English.
            Assert.False(Localization.TrySetLanguage(LanguageCode.DE));
            Assert.Equal(LanguageCode.EN, Localization.s_language);
            Assert.Equal(new[] { LanguageCode.EN, LanguageCode.FR }, Localization.GetValidLanguages());
        }

        [Fact]
        public void ClickRunsAButtonsOnClickDelegates()
        {
            var go = new GameObject("Button");
            UIButton button = go.AddComponent<UIButton>();
            Receiver receiver = go.AddComponent<Receiver>();
            button.onClick.Add(new EventDelegate(receiver, "Clicked"));
            Program.Run("click Button");
            Assert.Equal(1, receiver.clicks);
            button.isEnabled = false;
            // A disabled button ignores the click, so the count stays at 1.
            Program.Run("click Button");
            Assert.Equal(1, receiver.clicks);
        }

        [Fact]
        public void TweensReachTheirTargetsOverFramesAndTellWhenFinished()
        {
            var go = new GameObject("Tweened");
            UILabel label = go.AddComponent<UILabel>();
            label.fontSize = 20;
            // Both tweens run for 0.5 s on the same object: one moves it to x = 100 and the other
            // grows the label's font size from 20 to 40.
            TweenPosition move = TweenPosition.Begin(go, 0.5f, new Vector3(100f, 0f, 0f));
            T_8811068E grow = T_8811068E.Begin(go, 0.5f, 40);
            bool finished = false;
            move.AddOnFinished(() => finished = true);
            Frames(15);
            // After 15 frames both values are strictly between their start and end.
            Assert.InRange(go.transform.localPosition.x, 1f, 99f);
            Assert.InRange(label.fontSize, 21, 39);
            Frames(20);
            // After 35 frames in total both have reached their targets exactly, the finish
            // callback has run and the position tween has disabled itself.
            Assert.Equal(100f, go.transform.localPosition.x, 3);
            Assert.Equal(40, label.fontSize);
            Assert.True(finished);
            Assert.False(move.enabled);
        }

        [Fact]
        public void ScreenFadeTintsAndHidesItsImage()
        {
            var go = new GameObject("Fade");
            RawImage image = go.AddComponent<RawImage>();
            go.AddComponent<ScreenFade>().texture = image;
            // SetFade is static, yet it changes the image registered on the ScreenFade instance:
            // the alpha follows the amount.
            ScreenFade.SetFade(0.5f, Color.black);
            Assert.Equal(0.5f, image.color.a, 3);
            Assert.True(image.enabled);
            ScreenFade.SetFade(0f, Color.black);
            // A fade amount of 0 disables the image rather than leaving it fully transparent.
            Assert.False(image.enabled);
        }

        [Fact]
        public void KeepActiveHidesTheObjectOnAFrameWithoutACall()
        {
            T_26D3FAF9 keeper = new GameObject("Keeper").AddComponent<T_26D3FAF9>();
            // One KeepActive call keeps the object active through the next frame.
            keeper.KeepActive();
            Frames(1);
            Assert.True(keeper.gameObject.activeSelf);
            Frames(1);
            // The object is deactivated on the first frame that has no KeepActive call.
            Assert.False(keeper.gameObject.activeSelf);
        }
    }
}
