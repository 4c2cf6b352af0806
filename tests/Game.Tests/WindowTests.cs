/*
 * Drives the UI through the scene built by Program.BuildFirstScene and checks what each part
 * leaves behind: active flags, WindowManager.CurrentWindow, label text and the scene dump printed
 * by the "show" command. Windows are added as bare GameObjects and reached by their GameObject
 * name. The popup, toast and aspect tests first run one frame so the splash window can open and
 * close what is open before the test starts. Input goes through Program.Run commands ("key",
 * "click", "pad") and Input.Hold, and time advances with "frames".
 */
using System.IO;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>The UI framework's jobs: the window stack, the modal popup, the toast, menus and widgets.</summary>
    public class WindowTests : EngineTest
    {
        /// <summary>
        /// Scene path of the popup instance under the UI root's camera; the button paths below
        /// append Message/Buttons/ButtonN to it.
        /// </summary>
        private const string Popup = "UIRoot(Clone)/Camera/ModalPopup";

        /// <summary>
        /// The GameObject name given here is the name that OpenWindow, CloseUntil and the other
        /// name-based calls find the window by in these tests.
        /// </summary>
        private static T NewWindow<T>(string name) where T : Window
            => new GameObject(name).AddComponent<T>();

        [Fact]
        public void WindowsStackByNameAndAModalHidesTheSetBelowUntilBack()
        {
            Program.BuildFirstScene();
            WindowManager wm = WindowManager.Singleton;
            Window a = NewWindow<Window>("A"), b = NewWindow<Window>("B"), c = NewWindow<Window>("C");
            T_7D0B406F modal = NewWindow<T_7D0B406F>("Modal");
            wm.OpenWindow("A");
            wm.OpenWindow("B");
            Assert.Same(b, wm.CurrentWindow);
            Assert.True(a.gameObject.activeSelf && b.gameObject.activeSelf);

            // Opening "Modal" starts a new set, so A and B are hidden, and C, opened next, joins
            // the modal's set with both taking input.
            wm.OpenWindow("Modal");
            wm.OpenWindow("C");
            Assert.False(a.gameObject.activeSelf || b.gameObject.activeSelf);
            Assert.True(modal.AcceptingInput && c.AcceptingInput);
            Program.Run("show");
            Assert.Contains("Modal [UIPanel, T_7D0B406F]", Log.ToString());

            // Backing out of the modal drops its whole set, C included, and restores A and B as
            // the top set with B current.
            modal.Back();
            Assert.True(a.gameObject.activeSelf && b.gameObject.activeSelf && a.AcceptingInput && b.AcceptingInput);
            Assert.False(c.gameObject.activeSelf);
            Assert.Same(b, wm.CurrentWindow);

            wm.CloseUntil("A");
            Assert.Same(a, wm.CurrentWindow);
            Assert.False(b.gameObject.activeSelf);
            // With only A's set left, going to the previous set leaves no current window and hides
            // A.
            wm.OpenPrevWindowSet();
            Assert.Null(wm.CurrentWindow);
            Assert.False(a.gameObject.activeSelf);

            // A window left inactive on top ends CloseUntil where it stands.
            wm.OpenWindow("A");
            wm.OpenWindow("B");
            // B is deactivated by hand while still on the stack, so CloseUntil finds an inactive
            // window on top and leaves B as current.
            b.gameObject.SetActive(false);
            wm.CloseUntil("A");
            Assert.Same(b, wm.CurrentWindow);

            // With no set on the stack, closing or unloading a window by name does nothing, even one shown outside it.
            wm.ClearWindowStack();
            // A is shown outside the stack only to prove that the name-based close and unload
            // calls below ignore it.
            a.gameObject.SetActive(true);
            wm.CloseWindow("A");
            wm.UnloadWindow("A");
            Assert.Null(wm.CurrentWindow);
        }

        [Fact]
        public void AWindowOpenedOnLoadWithItsWindowOnAChildOfThePrefabOpensUnderTheWindowsName()
        {
            // Works on a copy of the data folder so the extra prefab written below exists only for
            // this test.
            string data = CopyData();
            File.WriteAllText(Path.Combine(data, "Resources/UI/Wrapper.prefab.json"),
                "{\"name\": \"Wrapper\", \"children\": [{\"name\": \"Inner\", \"active\": false, \"components\": [{\"type\": \"UIPanel\"}, {\"type\": \"Window\", \"fields\": {\"m_panel\": \"@Inner:UIPanel\"}}]}]}");
            Program.BuildFirstScene();
            WindowManager.Singleton.OpenWindow("Wrapper");
            // Opening by the prefab name registers the window under its own object's name, Inner.
            Assert.True(WindowManager.Singleton.IsWindowOpen("Inner"));
        }

        [Fact]
        public void ABackgroundClickBacksOutOfTheTopModalOnly()
        {
            Program.BuildFirstScene();
            WindowManager wm = WindowManager.Singleton;
            T_7D0B406F lower = NewWindow<T_7D0B406F>("Lower"), upper = NewWindow<T_7D0B406F>("Upper");
            NewWindow<Window>("Over");
            // Only Upper closes on a background click; Lower keeps the default, so the click must
            // not also back out of it.
            upper.m_closeOnBGClicked = true;
            wm.OpenWindow("Lower");
            wm.OpenWindow("Upper");
            wm.OpenWindow("Over");
            // Over is plain and on top, yet the click still reaches Upper, and afterwards Lower is
            // current and still shown.
            wm.ColliderClicked();
            Assert.False(upper.gameObject.activeSelf);
            Assert.Same(lower, wm.CurrentWindow);
            Assert.True(lower.gameObject.activeSelf);
        }

        [Fact]
        public void PopupButtonsRunTheirCallbackAndClose()
        {
            Program.BuildFirstScene();
            Program.Run("frames 1"); // the splash window opens first and closes what is open
            int confirmed = 0, cancelled = 0;
            UIController ui = UIController.Singleton;
            // With two buttons, Button1 runs the first callback (confirm) and Button2 the second
            // (cancel); the frame run next lets the popup lay out before it is dumped and clicked.
            ui.EnablePopup("Quit?", "Quit game?", "Confirm", "Cancel", () => confirmed++, () => cancelled++);
            Program.Run("frames 1");
            Program.Run("show");
            Assert.Contains("Label [UILabel] \"Cancel\"", Log.ToString());
            Assert.Contains("Text [UILabel] \"Quit game?\"", Log.ToString());
            Program.Run("click " + Popup + "/Message/Buttons/Button2");
            Assert.Equal((0, 1), (confirmed, cancelled));
            Assert.False(ui.IsModalActive());

            // The one-button overload builds no Button2, which the Find below checks.
            ui.EnablePopup("Saved", "Done.", "OK", () => confirmed++);
            Program.Run("frames 1");
            Assert.False(GameObject.Find(Popup + "/Message/Buttons/Button2") != null);
            Program.Run("click " + Popup + "/Message/Buttons/Button1");
            Assert.Equal((1, 1), (confirmed, cancelled));
            Assert.False(ui.IsPopupActive());
        }

        [Fact]
        public void APopupWithoutButtonsIgnoresBackAndLoadingAndWaitingShowAndHide()
        {
            Program.BuildFirstScene();
            Program.Run("frames 1"); // the splash window opens first and closes what is open
            UIController ui = UIController.Singleton;
            // A popup with no buttons is not dismissed by Back; only DisablePopup closes it.
            ui.EnablePopup("Please wait", "Saving…");
            Program.Run("frames 1");
            ui.m_popup.Back();
            Assert.True(ui.IsPopupActive());
            Assert.Null(GameObject.Find(Popup + "/Message/Buttons/Button1"));
            ui.DisablePopup();
            Assert.False(ui.IsModalActive());

            ui.EnableLoadingUI();
            Assert.True(ui.IsLoadingActive());
            // The loading screen uses the same popup but without darkening the background.
            Assert.False(ui.m_popup.DarkenBackground);
            // DisableWaitingUI also ends the loading screen, so after it no modal is active.
            ui.DisableWaitingUI();
            Assert.False(ui.IsModalActive());
            ui.EnableWaitingUI();
            Assert.True(ui.IsWaitingActive());
            ui.DisableWaitingUI();
            Assert.False(WindowManager.Singleton.IsWindowOpen("ModalPopup"));
        }

        [Fact]
        public void ToastShowsItsMessageAndClosesOnItsTimerOrOnDismiss()
        {
            Program.BuildFirstScene();
            Program.Run("frames 1"); // the splash window opens first and closes what is open
            WindowManager wm = WindowManager.Singleton;
            // A one-second toast: after 40 frames it is still open, after 80 it is closed.
            Assert.True(UserInformWindow.ShowInformMessage("Saved", 1f));
            Program.Run("frames 1");
            Program.Run("show");
            Assert.Contains("Label [UILabel] \"Saved\"", Log.ToString());
            // Updating the text while the toast runs changes the label in place, and it still
            // closes after the 80 frames in all.
            UserInformWindow.UpdateInformMessage("Saved again");
            Program.Run("frames 40");
            Assert.Equal("Saved again", wm.GetWindow<UserInformWindow>("UserInformWindow").m_displayLabel.text);
            Assert.True(wm.IsWindowOpen("UserInformWindow"));
            Program.Run("frames 40");
            Assert.False(wm.IsWindowOpen("UserInformWindow"));
            Assert.False(UserInformWindow.InformMessageRunning());

            int dismissed = 0;
            // A duration of 0 keeps the toast open, here for 100 frames, until the given input
            // (kMenuBack, mapped to Escape) dismisses it and runs the callback once.
            Assert.True(UserInformWindow.ShowInformMessage("Press Escape", 0f, null, eGameInput.kMenuBack, () => dismissed++));
            Program.Run("frames 100");
            Assert.True(wm.IsWindowOpen("UserInformWindow"));
            Program.Run("key Escape");
            Program.Run("frames 20");
            Assert.Equal(1, dismissed);
            Assert.False(wm.IsWindowOpen("UserInformWindow"));
        }

        private static T_51AF6A60 Menu(int count, System.Action<int> chosen)
        {
            // The object stays inactive while the buttons and the menu component are added, so the
            // menu's Unity setup only runs on activation, after m_buttons is set.
            var go = new GameObject("Menu");
            go.SetActive(false);
            var buttons = new System.Collections.Generic.List<T_9E2FDFCF>();
            for (int i = 0; i < count; i++)
            {
                // A copy per pass, because a lambda capturing the loop variable i would see its
                // final value, count.
                int index = i;
                var b = new GameObject("Button" + i);
                b.transform.SetParent(go.transform, false);
                buttons.Add(b.AddComponent<T_9E2FDFCF>());
                // Each button reports its own index, so the test can tell which button Return
                // chose.
                buttons[i].m_callback = new EventDelegate(() => chosen(index));
            }
            T_51AF6A60 menu = go.AddComponent<T_51AF6A60>();
            menu.m_buttons = buttons;
            go.SetActive(true);
            return menu;
        }

        [Fact]
        public void MenuMovesWithKeysAndStickRepeatingWhileHeldAndSelectChooses()
        {
            Program.BuildFirstScene();
            int chosen = -1;
            T_51AF6A60 menu = Menu(3, i => chosen = i);
            Program.Run("frames 1");
            Assert.Equal(0, menu.SelectedButtonIndex);
            Assert.True(menu.SelectedButton.Selected);

            // Holding Down moves the selection within 2 frames; after 22 frames it is still 1, so
            // a repeat starts only after a delay; by frame 37 it repeats to 2, and by frame 68 it
            // wraps from the last button to the first.
            Input.Hold(KeyCode.DownArrow);
            Program.Run("frames 2");
            Assert.Equal(1, menu.SelectedButtonIndex);
            Program.Run("frames 20");
            Assert.Equal(1, menu.SelectedButtonIndex);
            Program.Run("frames 15");
            Assert.Equal(2, menu.SelectedButtonIndex);
            Program.Run("frames 31");
            Assert.Equal(0, menu.SelectedButtonIndex);
            // Released and left for 2 frames so the held key does not carry over into the pad
            // checks.
            Input.Release(KeyCode.DownArrow);
            Program.Run("frames 2");

            Program.Run("pad connect Xbox One For Windows");
            // Moving the stick on axis 2 from the first button selects index 2; the axis is set
            // back to 0 before the key press.
            Program.Run("pad axis 2 1");
            Assert.Equal(2, menu.SelectedButtonIndex);
            Program.Run("pad axis 2 0");
            Program.Run("key UpArrow");
            Assert.Equal(1, menu.SelectedButtonIndex);
            Program.Run("key Return");
            Assert.Equal(1, chosen);
        }

        [Fact]
        public void OptionCyclerStepsLeftAndRightWithinItsOptions()
        {
            Program.BuildFirstScene();
            var go = new GameObject("Quality");
            // Inactive while fields are set, as in Menu, so the cycler's setup sees the label,
            // arrows and options.
            go.SetActive(false);
            T_12B4FFCA cycler = go.AddComponent<T_12B4FFCA>();
            cycler.m_label = new GameObject("Label").AddComponent<UILabel>();
            cycler.m_leftArrow = new GameObject("Left").AddComponent<UISprite>();
            cycler.m_rightArrow = new GameObject("Right").AddComponent<UISprite>();
            cycler.m_optionText = new[] { "Low", "Medium", "High" };
            // An empty key array; the label text asserted below comes from m_optionText.
            cycler.m_optionTextKeys = new string[0];
            int changes = 0;
            cycler.m_changedCallback = i => changes++;
            go.SetActive(true);
            // Highlight is set first, as only then do the arrow keys below change the option.
            cycler.Highlight(true);
            Assert.Equal("Low", cycler.m_label.text);
            // The left arrow is hidden on the first option, and the right arrow on the last.
            Assert.False(cycler.m_leftArrow.gameObject.activeSelf);

            Program.Run("key RightArrow");
            Assert.Equal("Medium", cycler.m_label.text);
            Assert.True(cycler.m_leftArrow.gameObject.activeSelf && cycler.m_rightArrow.gameObject.activeSelf);
            Program.Run("key RightArrow");
            // The second press moves to High and the third changes nothing, so with the later Left
            // the callback counts 3 changes, not 4.
            Program.Run("key RightArrow");
            Assert.Equal(2, cycler.CurrentOption);
            Assert.False(cycler.m_rightArrow.gameObject.activeSelf);
            Program.Run("key LeftArrow");
            Assert.Equal("Medium", cycler.m_label.text);
            Assert.Equal(3, changes);

            // With the last option unselectable, Right from Medium (index 1) stays put.
            cycler.m_lastItemSelectable = false;
            Program.Run("key RightArrow");
            Assert.Equal(1, cycler.CurrentOption);
        }

        [Fact]
        public void AspectRatioManagerBoxesTheCamerasToTheChosenRatio()
        {
            Program.BuildFirstScene();
            Program.Run("frames 1");
            Camera main = Camera.main;
            Assert.Equal(new Rect(0f, 0f, 1f, 1f), main.rect);

            AspectRatioMgr.SetAspectRatioMode(eAspectRatioMode.kFourByThree);
            // The values assume a 1.7778 (16:9) screen: 4:3 gives width (4/3)/1.7778 = 0.75,
            // centred at x = (1 - 0.75) / 2 = 0.125, at full height; the 3D UI camera gets the
            // same rect.
            Assert.Equal(0.125f, main.rect.x, 3);
            Assert.Equal(0.75f, main.rect.width, 3);
            Assert.Equal(1f, main.rect.height, 3);
            Assert.Equal(main.rect, UIController.s_uiCamera3D.rect);

            AspectRatioMgr.SetAspectRatioMode(eAspectRatioMode.kTwoPointThreeNineByOne);
            // A ratio wider than the screen letterboxes instead: height 1.7778/2.39 ≈ 0.744,
            // centred at y ≈ 0.128, full width.
            Assert.Equal(0f, main.rect.x, 3);
            Assert.Equal(1.7778f / 2.39f, main.rect.height, 3);
            Assert.Equal((1f - 1.7778f / 2.39f) / 2f, main.rect.y, 3);

            AspectRatioMgr.SetAspectRatioMode(eAspectRatioMode.kSixteenByNine);
            // A clipping variance of 0.9 shrinks the 16:9 full-screen rect to 0.9 each way,
            // centred with 0.05 margins; rects are compared as strings so float noise below the
            // printed precision does not fail the test.
            AspectRatioMgr.s_instance.setClippingVariance(0.9f);
            Assert.Equal(new Rect(0.05f, 0.05f, 0.9f, 0.9f).ToString(), main.rect.ToString());
        }
    }
}
