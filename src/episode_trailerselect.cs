/*
 * Lets the player watch a trailer or continue to the main menu's episode select. While enabled, it
 * listens for MovieWindow.OnMovieFinished. ViewTrailerClicked hides the buttons and starts the
 * chosen movie, and the finish event brings the buttons back at full opacity.
 */
using UnityEngine;

public class Episode_TrailerSelect : UIWindow
{
    public UIButtonRouter m_buttons;

    public string[] m_movieDirectories;
    public int m_movieIndex = 0;

    public override void OnEnable()
    {
        // Subscribed only while enabled and removed in OnDisable, so a disabled window does not
        // react when some other movie finishes.
        MovieWindow.OnMovieFinished += OnMovieFinished;
        base.OnEnable();
    }

    public override void OnDisable()
    {
        MovieWindow.OnMovieFinished -= OnMovieFinished;
        base.OnDisable();
    }

    private void OnMovieFinished()
    {
        m_buttons.gameObject.SetActive(true);
        // Besides reactivating the root object, every CanvasGroup under the buttons is set fully
        // opaque.
        CanvasGroup[] buttons = m_buttons.gameObject.GetComponentsInChildren<CanvasGroup>();
        for (int i = 0; i < buttons.Length; i++)
        {
            buttons[i].alpha = 1.0f;
        }
    }

    public void continueClicked()
    {
        if (WindowManager.Singleton != null)
        {
            UIWindow mainWindow = WindowManager.Singleton.GetWindow("MainMenuWindow");

            WindowManager.Singleton.OpenWindow(mainWindow, false);

            mainWindow.GetComponent<TitleWindow>().ContinueFromTitle();
            mainWindow.GetComponent<TitleWindow>().m_mainMenu.OpenEpisodeSelect();
        }
        this.CloseWindow();
        this.gameObject.SetActive(false);
    }

    public void ViewTrailerClicked()
    { 
        if(m_movieDirectories != null && m_movieDirectories.Length > 0)
        {
            // Forces an out-of-range index into range: with three directories, index 5 plays entry
            // 2 and index -1 plays entry 0.
            m_movieIndex = Mathf.Clamp(m_movieIndex, 0, m_movieDirectories.Length - 1);

            if (m_movieDirectories[m_movieIndex] != null)
            {
                MovieWindow movie = WindowManager.Singleton.GetWindow<MovieWindow>("MovieWindow");
                movie.PlayMovie(m_movieDirectories[m_movieIndex], false, true);
                this.m_buttons.gameObject.SetActive(false);
            }
        }
    }

    public void BuySeason()
    {
    }
}
