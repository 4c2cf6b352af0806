using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>The UI framework's jobs: the window stack, the modal popup, the toast, menus and widgets.</summary>
    public class Issue6Tests : EngineTest
    {
        private const string Popup = "UIRoot(Clone)/Camera/ModalPopup";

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

            wm.OpenWindow("Modal");
            wm.OpenWindow("C");
            Assert.False(a.gameObject.activeSelf || b.gameObject.activeSelf);
            Assert.True(modal.AcceptingInput && c.AcceptingInput);
            Program.Run("show");
            Assert.Contains("Modal [UIPanel, T_7D0B406F]", Log.ToString());

            modal.Back();
            Assert.True(a.gameObject.activeSelf && b.gameObject.activeSelf && a.AcceptingInput && b.AcceptingInput);
            Assert.False(c.gameObject.activeSelf);
            Assert.Same(b, wm.CurrentWindow);

            wm.CloseUntil("A");
            Assert.Same(a, wm.CurrentWindow);
            Assert.False(b.gameObject.activeSelf);
            wm.OpenPrevWindowSet();
            Assert.Null(wm.CurrentWindow);
            Assert.False(a.gameObject.activeSelf);
        }

        [Fact]
        public void PopupButtonsRunTheirCallbackAndClose()
        {
            Program.BuildFirstScene();
            int confirmed = 0, cancelled = 0;
            UIController ui = UIController.Singleton;
            ui.EnablePopup("Quit?", "Quit game?", "Confirm", "Cancel", () => confirmed++, () => cancelled++);
            Program.Run("frames 1");
            Program.Run("show");
            Assert.Contains("Label [UILabel] \"Cancel\"", Log.ToString());
            Assert.Contains("Text [UILabel] \"Quit game?\"", Log.ToString());
            Program.Run("click " + Popup + "/Message/Buttons/Button2");
            Assert.Equal((0, 1), (confirmed, cancelled));
            Assert.False(ui.IsModalActive());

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
            UIController ui = UIController.Singleton;
            ui.EnablePopup("Please wait", "Saving…");
            Program.Run("frames 1");
            ui.m_popup.Back();
            Assert.True(ui.IsPopupActive());
            Assert.Null(GameObject.Find(Popup + "/Message/Buttons/Button1"));
            ui.DisablePopup();
            Assert.False(ui.IsModalActive());

            ui.EnableLoadingUI();
            Assert.True(ui.IsLoadingActive());
            Assert.False(ui.m_popup.DarkenBackground);
            ui.DisableWaitingUI();
            Assert.False(ui.IsModalActive());
            ui.EnableWaitingUI();
            Assert.True(ui.IsWaitingActive());
            ui.DisableWaitingUI();
            Assert.False(WindowManager.Singleton.IsWindowOpen("ModalPopup"));
        }
    }
}
