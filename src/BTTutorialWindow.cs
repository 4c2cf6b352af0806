using UnityEngine;
using _1C948E24B._19184704F;

/// <summary>
/// The backtalk tutorial window (also T_7A847831): it walks the player through the first duel one step at a
/// time. Each step of eBTTutorialStep shows its own panel (m_steps, indexed by the step's number; a missing
/// or empty entry shows nothing). The tutorial runs from the first shown step until it reaches kDone, and
/// Restart puts it back to kNone.
/// </summary>
public class BTTutorialWindow : Window
{
    /// <summary>
    /// The duel value that marks a choice as the start of the tutorial duel (DialogWindow compares the first
    /// duel value under the chosen left choice with it). The story data that would set it is not part of this
    /// build, so it matches nothing until it is set.
    /// </summary>
    public static float s_tutorialStartValue = float.NaN;

    public GameObject[] m_steps;
    public UILabel m_text;

    private eBTTutorialStep m_currentStep = eBTTutorialStep.kNone;

    public eBTTutorialStep CurrentStep
    {
        get { return m_currentStep; }
    }

    public bool InTutorial
    {
        get { return m_currentStep != eBTTutorialStep.kNone && m_currentStep != eBTTutorialStep.kDone; }
    }

    /// <summary>Makes the step current and shows its panel, opening the window.</summary>
    public void ShowStep(eBTTutorialStep step)
    {
        m_currentStep = step;
        ShowPanel(step);
        if (!WindowManager.Singleton.IsWindowOpen(this))
            OpenWindow(false);
    }

    /// <summary>Shows the step after the current one; past kDone there is none.</summary>
    public void ShowNextStep()
    {
        if (m_currentStep < eBTTutorialStep.kDone)
            ShowStep(m_currentStep + 1);
    }

    /// <summary>Hides the current step's panel and closes the window; the tutorial stays at that step.</summary>
    public void EndStep()
    {
        ShowPanel(eBTTutorialStep.kNone);
        if (WindowManager.Singleton.IsWindowOpen(this))
            CloseWindow();
    }

    /// <summary>Back to before the first step, with nothing shown.</summary>
    public void Restart()
    {
        m_currentStep = eBTTutorialStep.kNone;
        EndStep();
    }

    /// <summary>The tutorial text follows the subtitles' size setting.</summary>
    public void UpdateSubtitleSize(T_2F0DA2D9 subtitles)
    {
        if (m_text != null && subtitles != null && subtitles.m_speech != null)
            m_text.fontSize = subtitles.m_speech.fontSize;
    }

    public override void ResetWindow()
    {
        base.ResetWindow();
        ShowPanel(eBTTutorialStep.kNone);
    }

    private void ShowPanel(eBTTutorialStep step)
    {
        if (m_steps == null)
            return;
        for (int i = 0; i < m_steps.Length; i++)
        {
            if (m_steps[i] != null)
                m_steps[i].SetActive(i == (int)step && step != eBTTutorialStep.kNone);
        }
    }
}
