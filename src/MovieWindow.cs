/*
 * Plays movies on a quad through the movie player manager, inside this window. Awake hands the
 * serialized material, renderer, tween and player parent to static fields of M_MoviePlayerManager
 * before any playback. PlayMovie opens the window and starts playback; on success it switches the
 * game mode to video, and _Close later restores the previous mode. Update keeps pause checks
 * running when requested, and UpdateAcceptingInput pauses the movie whenever the window loses
 * input.
 */
using UnityEngine;
using MovieManager;

public class MovieWindow : DawnWindow {

    public Material m_movieMaterial;
    public UIWidget m_moviePlayerParent;
    public MeshRenderer m_renderer;
    [SerializeField]
    public TweenColor m_foregroundTween;
    private bool m_isPlaying;
    private bool m_pauseDuringMovie = true;
    /// <summary>
    /// Told when a movie has played to its end or was skipped, after the window closed.
    /// </summary>
    public static System.Action OnMovieFinished;
    public void PlayMovie(string name, bool blurBackground = false, bool pauseDuringMovie = true) {
        // Stored for Update, which calls CheckForPause every frame only while this is true.
        m_pauseDuringMovie = pauseDuringMovie;
        OpenWindow();
        M_MoviePlayerManager.GetFreeManager();



        if (M_MoviePlayerManager.Current().PlayQuad(name, blurBackground, 3f) == true) {
            GameHub.Instance.m_gameModeManager.SetMode(eGameMode.kVideo);
        }
        else {
            // When PlayQuad reports failure, the window is closed at once.
            CloseWindow();
        }
    }

    #region DawnWindow Pass Through

    public override void Awake() {
        base.Awake();
        M_MoviePlayerManager.s_movieMaterial = m_movieMaterial;
        M_MoviePlayerManager.s_renderer = m_renderer;
        M_MoviePlayerManager.s_foregroundTween = m_foregroundTween;
        // Falls back to the first UIWidget among the children, including inactive ones.
        if (m_moviePlayerParent == null ) {
            m_moviePlayerParent = GetComponentInChildren<UIWidget>(true);
        }
        M_MoviePlayerManager.s_moviePlayerParent = m_moviePlayerParent;
        m_foregroundTween.enabled = false;
    }

    public virtual void OpenWindow() {
        base.OpenWindow(false);
    }

    public void Update() {
        if (m_pauseDuringMovie) {
            GameHub.Instance.m_dawnUI.CheckForPause(true);
        }
    }

    public void PauseMovie(bool pause) {
        if (M_MoviePlayerManager.Current() != null) {
            M_MoviePlayerManager.Current().PauseQuad(pause);
        }
    }

    public bool MovieExists(string name) {
        return M_Manager.FileExists(name);
    }

    public override void UpdateAcceptingInput() {
        base.UpdateAcceptingInput();
        // For example, when another window takes input, AcceptingInput turns false and the movie
        // pauses; it resumes when input returns.
        PauseMovie(AcceptingInput == false);
    }

    public override void _Close() {
        base._Close();
        GameHub.Instance.m_gameModeManager.SetModeToPrevious();
    }

    public override void ResetWindow() {
        base.ResetWindow();
        // The manager is reset before the window closes, if it is open.
        M_MoviePlayerManager.ResetManager();
        if(WindowManager.Singleton.IsWindowOpen(this)) {
            CloseWindow();
        }
    }
    #endregion
}
