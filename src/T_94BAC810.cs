/*
 * A full-screen overlay that fades in six cutscene elements: a consequences panel, an end card, a
 * game logo and three intro logos. Each element is a T_2C4BC087 whose tween duration, direction
 * and optional local x/y position are set through the public Enable* methods, and these all route
 * through the shared EnableElement helpers. Enabling any element also opens the window. The window
 * closes from TweenFinished only when a chain of native checks, which are passed every element's
 * direction and tween-enabled flags, all return zero. ResetWindow, run from Awake, rewinds every
 * element and clears the episode title.
 */
using UnityEngine;

public class T_94BAC810 : T_A67E7A0
{
    /// <summary>
    /// Besides driving its own fade, this element's tween state decides the panel depth in OnOpen.
    /// </summary>
    public T_2C4BC087 m_consequences;

    public T_2C4BC087 m_endCard;

    public T_2C4BC087 m_gameLogo;

    public T_2C4BC087 m_introDaltalorLogo;

    public T_2C4BC087 m_introIdolLogo;

    public T_2C4BC087 m_introGameLogo;

    public UILabel m_episodeTitle;

    /// <summary>
    /// Stored positions used by EnableIntroDaltalorLogo when useCustomPosition is false. Only x and
    /// y are read; z stays at zero and is never applied, because EnableElement keeps the element's
    /// current z.
    /// </summary>
    private Vector3 m_defaultIntroDaltalorLogoPosition = new Vector3(-152f, -244f);

    private Vector3 m_defaultIntroIdolLogoPosition = new Vector3(-242f, -199f);

    private Vector3 m_defaultIntroGameLogoPosition = new Vector3(253f, 202f);

    /// <summary>
    /// Returns false, so this window reports that its depth may not be changed; OnOpen sets
    /// m_panel.depth itself instead.
    /// </summary>
    public override bool AllowDepthChange()
    {
        return false;
    }

    public override void Awake()
    {
        base.Awake();
        // ResetWindow dereferences every element field with no null check, so all six elements and
        // m_episodeTitle must be assigned before Awake runs, even though EnableElement itself
        // tolerates a null element.
        ResetWindow();
    }

    public override void OnOpen()
    {
        base.OnOpen();
        // Checks whether the consequences element is mid-fade or sitting forward with a nonzero
        // tween factor. Only m_consequences is inspected; the other five elements have no effect
        // on the depth.
        if (m_consequences.m_tween.enabled || (m_consequences.m_playForward && m_consequences.m_tween.tweenFactor != 0f))
        {
            // While consequences is showing, the panel is lifted 1000 above the next free depth so
            // it sits over windows opened after it.
            m_panel.depth = T_E7B3064D.Singleton.NextDepth + 1000;
        }
        else
        {
            // Otherwise the depth comes from this window's slot in the open-window count. For
            // example, with 3 windows open the depth is 2 * c_depthPerWindow.
            m_panel.depth = (T_E7B3064D.Singleton.NumWindowsOpen - 1) * T_E7B3064D.c_depthPerWindow;
        }
    }

    /// <summary>
    /// Plays the consequences fade forward when enable is true or backward when it is false, over
    /// duration. The position is never changed.
    /// </summary>
    public void EnableConsequences(bool enable, float duration)
    {
        EnableElement(m_consequences, enable, duration);
    }

    public void EnableEndCard(bool enable, float duration)
    {
        EnableElement(m_endCard, enable, duration);
    }

    public void EnableGameLogo(bool enable, float duration)
    {
        EnableElement(m_gameLogo, enable, duration);
    }

    /// <summary>
    /// When enabling, x and y become the element's local x/y. With useCustomPosition left true and
    /// no x/y given, the logo lands at (0, 0). Passing useCustomPosition false ignores x/y and uses
    /// (-152, -244). When disabling, all position arguments are ignored and the logo stays where it
    /// was.
    /// </summary>
    public void EnableIntroDaltalorLogo(bool enable, float duration, bool useCustomPosition = true, float x = 0f, float y = 0f)
    {
        if (enable)
        {
            if (!useCustomPosition)
            {
                x = m_defaultIntroDaltalorLogoPosition.x;
                y = m_defaultIntroDaltalorLogoPosition.y;
            }
            EnableElement(m_introDaltalorLogo, enable, duration, x, y);
        }
        else
        {
            // Disabling uses the overload without x/y, so the reverse fade runs at the logo's
            // current position.
            EnableElement(m_introDaltalorLogo, enable, duration);
        }
    }

    /// <summary>
    /// Takes the same parameters as EnableIntroDaltalorLogo. Omitting x and y with the default
    /// useCustomPosition places the logo at (0, 0).
    /// </summary>
    public void EnableIntroIdolLogo(bool enable, float duration, bool useCustomPosition = true, float x = 0f, float y = 0f)
    {
        if (enable)
        {
            if (!useCustomPosition)
            {
                x = m_defaultIntroIdolLogoPosition.x;
                y = m_defaultIntroIdolLogoPosition.y;
            }
            EnableElement(m_introIdolLogo, enable, duration, x, y);
        }
        else
        {
            EnableElement(m_introIdolLogo, enable, duration);
        }
    }

    /// <summary>
    /// Takes the same parameters as EnableIntroDaltalorLogo. Enabling also refills the episode
    /// title from the current episode, so the title matches the episode at the moment the logo
    /// fades in.
    /// </summary>
    public void EnableIntroGameLogo(bool enable, float duration, bool useCustomPosition = true, float x = 0f, float y = 0f)
    {
        if (enable)
        {
            if (!useCustomPosition)
            {
                x = m_defaultIntroGameLogoPosition.x;
                y = m_defaultIntroGameLogoPosition.y;
            }
            // The title is cleared first so that, with no current episode, no earlier episode's
            // name is left showing.
            m_episodeTitle.text = string.Empty;
            if (T_A6E913D1.Instance.m_gameDataManager.currentEpisode != null)
            {
                // Both text and textKey are set to the episode's nameKey, so the label holds the
                // key itself until something resolves textKey.
                m_episodeTitle.text = T_A6E913D1.Instance.m_gameDataManager.currentEpisode.nameKey;
                m_episodeTitle.textKey = T_A6E913D1.Instance.m_gameDataManager.currentEpisode.nameKey;
            }
            EnableElement(m_introGameLogo, enable, duration, x, y);
        }
        else
        {
            EnableElement(m_introGameLogo, enable, duration);
        }
    }

    /// <summary>
    /// Core of every Enable* call. A null element returns before anything else, so no fade starts
    /// and the window is not opened for it.
    /// </summary>
    private void EnableElement(T_2C4BC087 element, bool enable, float duration)
    {
        if (element == null)
        {
            return;
        }
        // Duration and direction are written before ResetTweenIfChangingEnabled runs, so that call
        // sees the new values for this request.
        element.m_tween.duration = duration;
        element.m_playForward = enable;
        element.ResetTweenIfChangingEnabled(true);
        if (enable)
        {
            // Only enabling opens the window. A disable call just reverses the element's tween and
            // leaves closing to TweenFinished.
            OpenWindow(true);
        }
    }

    /// <summary>
    /// Position overload: x/y are applied only when enabling, then control falls through to the
    /// core helper.
    /// </summary>
    private void EnableElement(T_2C4BC087 element, bool enable, float duration, float x, float y)
    {
        if (element == null)
        {
            return;
        }
        if (enable)
        {
            // Copies the whole local position and replaces only x and y, so the element's z depth
            // is preserved.
            Vector3 position = element.transform.localPosition;
            position.x = x;
            position.y = y;
            element.transform.localPosition = position;
        }
        EnableElement(element, enable, duration);
    }

    /// <summary>
    /// Called when a tween ends. CloseWindow runs only if every native check in the chain returns
    /// zero. Because of &amp;&amp;, a nonzero result stops the chain and later checks are skipped.
    /// The checks are passed each element's m_playForward and m_tween.enabled in turn (end card,
    /// game logo, intro game, intro idol, intro Daltalor, consequences), together with fixed
    /// numeric arguments. All six elements are read here without null checks.
    /// </summary>
    public void TweenFinished()
    {
        if (Native.dll.dg.dllf_551_0(22, 4778.2f, 217, 100, 1852.575488454707, 2738.6f, 644.6f, 242, 2241f, 4778.2f, 217, 116, 85, 242, m_endCard.m_playForward, 2241f, 2738.6f, 4727.2, 100, -10, 1852.575488454707, 644.6f, m_endCard.m_playForward, 4727.2, 22, 22, m_endCard.m_playForward, 4, 246.4, 2241f, 116, 217, 44, 4819.6, 4727.2, -4f, 116, 4727.2, 52, 217, 4778.2f, 85, 4727.2, 4, m_endCard.m_playForward, 5, m_endCard.m_playForward, 85, 70, 5, 22, 2738.6f, 5, 4727.2, 4819.6, 100, 5, 70, 1852.575488454707, 52, 22, 52, 217, 70, 5, 70, 85, 2241f, 5, 4778.2f, 246.4, 217, 5, 1852.575488454707, 644.6f, m_endCard.m_playForward, 2241f, 246.4, 52, 644.6f) == 0 && Native.dll.dg.dllf_551_1(4, 217, 2241f, 52, 644.6f, 52, -10, m_endCard.m_tween.enabled, 644.6f, 246.4, 644.6f, 70, 4819.6, -4f, 52, 4778.2f, m_endCard.m_tween.enabled, 85, 4778.2f, 242, 246.4, 4778.2f, m_endCard.m_tween.enabled, 116, 100, 644.6f, 4819.6, 100, m_endCard.m_tween.enabled, 116, 116, 246.4, 100, 246.4, m_endCard.m_tween.enabled, 644.6f, 5, 70, 44, 644.6f, 44, 85, 1852.575488454707, 4, 52, 5, 2241f, 2241f, m_endCard.m_tween.enabled, 52, 44, 4727.2, 4778.2f, 116, 52, 22, 4, 4778.2f, -10, m_endCard.m_tween.enabled, -10, 4819.6, 4819.6, 52, 644.6f, m_endCard.m_tween.enabled, 644.6f, 4, 1852.575488454707, 5, 2738.6f, 70, 217, 70, 116, 4819.6, 4819.6, 85, 4778.2f, 116) == 0 && Native.dll.dg.dllf_551_2(70, 100, 217, 4819.6, 70, 2738.6f, 52, 2738.6f, -10, 44, 70, 4727.2, 100, -4f, 2738.6f, 100, 644.6f, 116, 217, 44, 5, 52, 217, 2241f, 2241f, m_gameLogo.m_playForward, 22, 100, 4819.6, 2241f, 2241f, 246.4, 4778.2f, 52, -10, 4, 4727.2, 644.6f, 644.6f, 4819.6, 242, -4f, 100, m_gameLogo.m_playForward, 242, 100, 4819.6, m_gameLogo.m_playForward, m_gameLogo.m_playForward, 1852.575488454707, 246.4, 246.4, 4778.2f, m_gameLogo.m_playForward, 52, 4819.6, 4819.6, m_gameLogo.m_playForward, 5, 5, 116, 2241f, 4778.2f, 2738.6f, 246.4, 116, 4727.2, 100, 644.6f, -10, 644.6f, 4819.6, 246.4, m_gameLogo.m_playForward, 5, 4727.2, 2241f, 52, 4819.6, 217) == 0 && Native.dll.dg.dllf_551_3(52, 242, m_gameLogo.m_tween.enabled, 4778.2f, 4727.2, 100, 85, 116, 644.6f, -4f, 246.4, 70, -4f, -4f, 44, 70, 100, 116, 5, m_gameLogo.m_tween.enabled, 4819.6, 44, 246.4, 2738.6f, 70, 4727.2, 5, 5, 4727.2, 217, 70, 2241f, 4819.6, 4727.2, 22, m_gameLogo.m_tween.enabled, 644.6f, 2241f, 5, 4727.2, 217, 22, 44, 4819.6, 2738.6f, 246.4, 5, 2241f, 2738.6f, 4, 644.6f, 246.4, 116, 85, 1852.575488454707, 85, 44, 116, 246.4, 217, 85, m_gameLogo.m_tween.enabled, 116, 644.6f, 4727.2, 4727.2, 116, -10, 52, 44, 116, m_gameLogo.m_tween.enabled, 2738.6f, 246.4, 70, 70, 644.6f, 2738.6f, 5, 4727.2) == 0 && Native.dll.dg.dllf_551_4(644.6f, 4778.2f, 4778.2f, 116, 4819.6, 116, 4778.2f, m_introGameLogo.m_playForward, 22, 644.6f, 4778.2f, 242, 22, 22, 70, 2241f, 4727.2, -4f, 1852.575488454707, 1852.575488454707, 4727.2, 217, 5, m_introGameLogo.m_playForward, 644.6f, 70, 2241f, 2241f, 2738.6f, 246.4, 1852.575488454707, 116, 217, 85, 116, 246.4, 85, m_introGameLogo.m_playForward, 116, -10, 1852.575488454707, 5, 644.6f, 5, 2738.6f, 70, 22, 246.4, 70, 1852.575488454707, 644.6f, 85, 100, 2738.6f, 217, 4778.2f, 2738.6f, 85, 246.4, 44, 22, -10, 4727.2, 4819.6, 85, 4778.2f, 2738.6f, 2738.6f, 4778.2f, 85, -4f, 644.6f, m_introGameLogo.m_playForward, m_introGameLogo.m_playForward, 4778.2f, 100, 644.6f, 217, 242, 1852.575488454707) == 0 && Native.dll.dg.dllf_551_5(2738.6f, 217, 4, 4778.2f, 242, 4819.6, 5, 2738.6f, m_introGameLogo.m_tween.enabled, 2738.6f, 4819.6, 70, 644.6f, 85, 2241f, 85, 52, 217, 22, 22, 217, 22, 52, 217, m_introGameLogo.m_tween.enabled, 85, 5, 52, 100, 4819.6, 44, 4778.2f, 4819.6, m_introGameLogo.m_tween.enabled, 217, 85, 2738.6f, 100, 5, 246.4, 4727.2, 100, 4778.2f, 100, 4727.2, 242, 644.6f, m_introGameLogo.m_tween.enabled, 246.4, 22, 44, 4727.2, 4778.2f, 4, 4819.6, m_introGameLogo.m_tween.enabled, 4778.2f, 242, 4727.2, 85, 44, 70, 217, 242, 52, 22, 217, 5, -4f, 100, 1852.575488454707, 644.6f, 100, 644.6f, 242, m_introGameLogo.m_tween.enabled, 217, 70, 4819.6, 70) == 0 && Native.dll.dg.dllf_551_6(242, 22, m_introIdolLogo.m_playForward, 4727.2, 246.4, 44, 4, 4819.6, m_introIdolLogo.m_playForward, 644.6f, 52, 85, 44, 4727.2, 2241f, m_introIdolLogo.m_playForward, -4f, 44, -10, 52, -10, 4819.6, 242, 2241f, 70, 246.4, -10, 100, 70, 116, 4819.6, 85, 116, 644.6f, -4f, m_introIdolLogo.m_playForward, 644.6f, 22, 22, 242, 1852.575488454707, 52, 116, 5, 70, 242, 116, 100, 217, 22, 100, 4819.6, 22, -10, -4f, 70, 4819.6, 4819.6, 4, 100, 44, 116, 242, 70, 242, 217, 217, -10, 4778.2f, 52, 242, 2241f, 100, -4f, 116, -4f, -10, 52, m_introIdolLogo.m_playForward, 246.4) == 0 && Native.dll.dg.dllf_551_7(100, 116, 70, 644.6f, 4, 52, 85, 5, 1852.575488454707, 246.4, m_introIdolLogo.m_tween.enabled, 85, 4819.6, 22, 217, 644.6f, 4727.2, 85, -10, 1852.575488454707, -10, -10, 4727.2, 1852.575488454707, 1852.575488454707, 2241f, 44, 2738.6f, 246.4, 85, m_introIdolLogo.m_tween.enabled, 44, 242, 116, 100, 242, -4f, 246.4, 2241f, 116, 4727.2, -4f, 5, 22, -10, 70, 1852.575488454707, 2738.6f, 116, 100, 242, 22, 52, 100, m_introIdolLogo.m_tween.enabled, 116, 1852.575488454707, 217, 4727.2, 44, 85, 242, 70, 100, 4778.2f, 2738.6f, 217, m_introIdolLogo.m_tween.enabled, 44, 116, 52, 70, 4778.2f, 5, 100, 85, m_introIdolLogo.m_tween.enabled, -4f, 5, 4778.2f) == 0 && Native.dll.dg.dllf_551_8(85, 4819.6, 644.6f, 4727.2, 5, 4, 644.6f, m_introDaltalorLogo.m_playForward, 100, 116, 22, -10, 644.6f, 22, 217, 217, 246.4, 2738.6f, m_introDaltalorLogo.m_playForward, 22, 246.4, 2738.6f, 5, -10, 246.4, m_introDaltalorLogo.m_playForward, 242, 85, 1852.575488454707, 242, 2241f, 100, 2241f, -10, 116, m_introDaltalorLogo.m_playForward, 52, 5, 4727.2, 242, 246.4, 242, m_introDaltalorLogo.m_playForward, 44, 100, 70, 4727.2, 1852.575488454707, m_introDaltalorLogo.m_playForward, -4f, -4f, 70, 1852.575488454707, 4, 116, -10, 85, m_introDaltalorLogo.m_playForward, 4819.6, 4727.2, 85, 4778.2f, 1852.575488454707, m_introDaltalorLogo.m_playForward, 44, 4778.2f, 4727.2, 1852.575488454707, 644.6f, 85, 217, 1852.575488454707, 22, -10, m_introDaltalorLogo.m_playForward, -4f, 217, 100, -10, 5) == 0 && Native.dll.dg.dllf_551_9(-4f, 2241f, 217, 5, 2241f, 242, 4819.6, 4, 70, -10, 2738.6f, m_introDaltalorLogo.m_tween.enabled, 217, 22, 2241f, 52, 100, 5, m_introDaltalorLogo.m_tween.enabled, 52, 4778.2f, 100, m_introDaltalorLogo.m_tween.enabled, 70, 4819.6, 100, 44, 44, 4, 242, -10, 242, 5, m_introDaltalorLogo.m_tween.enabled, 85, 22, 4778.2f, -4f, 85, 100, 4, 4727.2, 4819.6, -10, 4778.2f, m_introDaltalorLogo.m_tween.enabled, 44, 4819.6, 644.6f, 217, 4727.2, 246.4, 52, 44, 85, 116, m_introDaltalorLogo.m_tween.enabled, 70, 85, 85, 44, 242, 22, 4778.2f, 1852.575488454707, 2241f, 2738.6f, 644.6f, 5, m_introDaltalorLogo.m_tween.enabled, 2241f, 70, 246.4, m_introDaltalorLogo.m_tween.enabled, 116, 22, m_introDaltalorLogo.m_tween.enabled, 246.4, m_introDaltalorLogo.m_tween.enabled, 217) == 0 && Native.dll.dg.dllf_551_10(4727.2, 242, 85, -10, 4819.6, 116, 85, 44, 217, 70, 4727.2, 85, 2738.6f, 70, 116, m_consequences.m_playForward, 70, 100, 4727.2, 52, 644.6f, 85, 4778.2f, 242, 246.4, 44, 4778.2f, 217, m_consequences.m_playForward, 4778.2f, 52, 52, 4727.2, 100, 246.4, -4f, 644.6f, 644.6f, 5, -10, 644.6f, 22, 100, 100, -4f, 2241f, 644.6f, 5, 644.6f, 217, 52, 644.6f, 246.4, 52, -4f, 100, 644.6f, 22, 52, 242, m_consequences.m_playForward, 2738.6f, 2738.6f, 2241f, -10, -4f, 85, 100, 1852.575488454707, 100, 85, 4727.2, 4727.2, 242, -10, 116, 116, -4f, 2738.6f, 5) == 0 && Native.dll.dg.dllf_551_11(70, -4f, 4727.2, 4778.2f, 217, 2241f, 4727.2, 100, -10, 5, -4f, 4727.2, 2738.6f, 5, 5, 4778.2f, 4, 70, 1852.575488454707, 44, 242, 100, 246.4, 4727.2, 1852.575488454707, 22, 44, 242, -10, -4f, 644.6f, 70, 4819.6, 70, -10, 1852.575488454707, 44, 246.4, 242, 4819.6, 4, -4f, 4, 4778.2f, 2241f, 22, 4819.6, m_consequences.m_tween.enabled, 44, 2241f, 242, 70, 52, 4727.2, 52, 4, 5, 4727.2, 22, 644.6f, 1852.575488454707, 242, 4819.6, 644.6f, 52, 242, 217, 5, 85, 52, 116, 217, 116, m_consequences.m_tween.enabled, m_consequences.m_tween.enabled, 22, 1852.575488454707, m_consequences.m_tween.enabled, m_consequences.m_tween.enabled, 1852.575488454707) == 0)
        {
            // Closing happens here and not in the Enable* methods, so a window whose elements were
            // all disabled stays open until a finished tween passes these checks.
            CloseWindow();
        }
    }

    /// <summary>
    /// Rewinds all six elements to the same idle state: tween disabled, direction forward, tween
    /// reset. Later Enable* calls start from this state.
    /// </summary>
    public override void ResetWindow()
    {
        base.ResetWindow();
        // The order is tween off, then forward, then reset, so ResetTween(false) runs with the
        // forward direction already set on an inactive tween.
        m_consequences.EnableTween(false);
        m_consequences.m_playForward = true;
        m_consequences.ResetTween(false);
        m_endCard.EnableTween(false);
        m_endCard.m_playForward = true;
        m_endCard.ResetTween(false);
        m_gameLogo.EnableTween(false);
        m_gameLogo.m_playForward = true;
        m_gameLogo.ResetTween(false);
        m_introDaltalorLogo.EnableTween(false);
        m_introDaltalorLogo.m_playForward = true;
        m_introDaltalorLogo.ResetTween(false);
        m_introIdolLogo.EnableTween(false);
        m_introIdolLogo.m_playForward = true;
        m_introIdolLogo.ResetTween(false);
        m_introGameLogo.EnableTween(false);
        m_introGameLogo.m_playForward = true;
        m_introGameLogo.ResetTween(false);
        // The episode title is only refilled by EnableIntroGameLogo, so after a reset it stays
        // blank until the intro game logo is enabled again.
        m_episodeTitle.text = string.Empty;
    }
}
