using UnityEngine;

/// <summary>
/// The screen fade over the game (UIManager.UpdateFade): a full-screen widget takes the fade's colour, and
/// the fade value (0 clear .. 1 covered) as its opacity.
/// </summary>
public class TransitionWindow : Window
{
    public UIWidget m_fade;

    public void UpdateFade(float fadeValue, Color fadeColor)
    {
        if (m_fade == null)
            return;
        fadeColor.a = Mathf.Clamp01(fadeValue);
        m_fade.color = fadeColor;
    }
}
