/*
 * Sets the tutorial prompt label for the current lesson and input scheme. With localization on,
 * RefreshMessage fetches a localized string and swaps its button tokens for a controller glyph tag
 * or the bound key's inline string. With it off, it writes fixed English text instead. PlayStation
 * pads under the controller scheme get P-prefixed tags, and other controllers get X-prefixed ones.
 * SetMessage stores the lesson and refreshes at once, and later refreshes follow the scheme and
 * language changes registered in Start.
 */
using UnityEngine;

public class T_C811E0CD : MonoBehaviour
{
    
    public UILabel m_uiButtonLabel;

    /// <summary>
    /// Kept so RefreshMessage can rebuild the text when the scheme or language changes; it holds
    /// the enum's default value until SetMessage is called.
    /// </summary>
    private T_64B68373.eCurrentLesson m_currentLesson;
    
    private void Start()
    {
        // These handlers are added in Start, but a SetMessage call made earlier still shows text
        // because it refreshes directly.
        UICamera.onSchemeChange += RefreshMessage;
        T_A7F32A9D.RegisterLanguageChanged(RefreshMessage);
    }

    private void OnDestroy()
    {
        UICamera.onSchemeChange -= RefreshMessage;
    }

    public void SetMessage(T_64B68373.eCurrentLesson lesson)
    {
        m_currentLesson = lesson;
        RefreshMessage();
    }

    private void RefreshMessage()
    {
        // A lesson that matches no branch leaves the label unchanged on both paths.
        if (T_A7F32A9D.s_useLocalization)
        {
            if (m_currentLesson == T_64B68373.eCurrentLesson.kWalk)
            {
                // The localized text is set before the scheme checks, so under a scheme other than
                // controller or mouse the [Button] token stays in the label.
                m_uiButtonLabel.text = T_A7F32A9D.Get("TUTORIAL_CODE_WALK");
                
                if (T_408CFC35.CurrentScheme == UICamera.ControlScheme.Controller && (T_A6E913D1.Instance.m_inputManager.GetControlType() == eControlType.kPS3 || T_A6E913D1.Instance.m_inputManager.GetControlType() == eControlType.kPS4))
                {
                    m_uiButtonLabel.text = m_uiButtonLabel.text.Replace("[Button]", "[PL]");
                }
                else if (T_408CFC35.CurrentScheme == UICamera.ControlScheme.Controller)
                {
                    m_uiButtonLabel.text = m_uiButtonLabel.text.Replace("[Button]", "[XL]");
                }
                else if (T_408CFC35.CurrentScheme == UICamera.ControlScheme.Mouse)
                {
                    // The keyboard walk prompt lists four inline bindings in this order: Y
                    // positive, X negative, Y negative, X positive.
                    m_uiButtonLabel.text = m_uiButtonLabel.text.Replace("[Button]", T_408CFC35.GetInlineString(eGameInput.kMovementYPositive) + T_408CFC35.GetInlineString(eGameInput.kMovementXNegative) + T_408CFC35.GetInlineString(eGameInput.kMovementYNegative) + T_408CFC35.GetInlineString(eGameInput.kMovementXPositive));
                }
            }
            else if (m_currentLesson == T_64B68373.eCurrentLesson.kCamera)
            {
                m_uiButtonLabel.text = T_A7F32A9D.Get("TUTORIAL_CODE_CAMERA");
                
                if (T_408CFC35.CurrentScheme == UICamera.ControlScheme.Controller && (T_A6E913D1.Instance.m_inputManager.GetControlType() == eControlType.kPS3 || T_A6E913D1.Instance.m_inputManager.GetControlType() == eControlType.kPS4))
                {
                    m_uiButtonLabel.text = m_uiButtonLabel.text.Replace("[Button]", "[PR]");
                }
                else if (T_408CFC35.CurrentScheme == UICamera.ControlScheme.Controller)
                {
                    m_uiButtonLabel.text = m_uiButtonLabel.text.Replace("[Button]", "[XR]");
                }
                else if (T_408CFC35.CurrentScheme == UICamera.ControlScheme.Mouse)
                {
                    // Mouse camera control uses the fixed [MOUSE] tag rather than a bound key.
                    m_uiButtonLabel.text = m_uiButtonLabel.text.Replace("[Button]", "[MOUSE]");
                }
            }
            else if (m_currentLesson == T_64B68373.eCurrentLesson.kRun)
            {
                m_uiButtonLabel.text = T_A7F32A9D.Get("TUTORIAL_CODE_RUN");
                
                if (T_408CFC35.CurrentScheme == UICamera.ControlScheme.Controller && (T_A6E913D1.Instance.m_inputManager.GetControlType() == eControlType.kPS3 || T_A6E913D1.Instance.m_inputManager.GetControlType() == eControlType.kPS4))
                {
                    m_uiButtonLabel.text = m_uiButtonLabel.text.Replace("[Button]", "[PR2]");
                }
                else if (T_408CFC35.CurrentScheme == UICamera.ControlScheme.Controller)
                {
                    m_uiButtonLabel.text = m_uiButtonLabel.text.Replace("[Button]", "[XR2]");
                }
                else if (T_408CFC35.CurrentScheme == UICamera.ControlScheme.Mouse)
                {
                    // The run prompt shows whatever key is bound to kJog.
                    m_uiButtonLabel.text = m_uiButtonLabel.text.Replace("[Button]", T_408CFC35.GetInlineString(eGameInput.kJog));
                }
            }
            else if (m_currentLesson == T_64B68373.eCurrentLesson.kInteract)
            {
                
                // Interact differs from the other lessons because the string key itself depends on
                // the scheme. The console text has one [Button] token and the PC text has
                // [Button1] and [Button2]. Under any other scheme nothing is written and the
                // previous text remains.
                if (T_408CFC35.CurrentScheme == UICamera.ControlScheme.Controller && (T_A6E913D1.Instance.m_inputManager.GetControlType() == eControlType.kPS3 || T_A6E913D1.Instance.m_inputManager.GetControlType() == eControlType.kPS4))
                {
                    m_uiButtonLabel.text = T_A7F32A9D.Get("TUTORIAL_CODE_WALK_CONSOLE");
                    m_uiButtonLabel.text = m_uiButtonLabel.text.Replace("[Button]", "[PAD]");
                }
                else if (T_408CFC35.CurrentScheme == UICamera.ControlScheme.Controller)
                {
                    m_uiButtonLabel.text = T_A7F32A9D.Get("TUTORIAL_CODE_WALK_CONSOLE");
                    m_uiButtonLabel.text = m_uiButtonLabel.text.Replace("[Button]", "[XAD]");
                }
                else if (T_408CFC35.CurrentScheme == UICamera.ControlScheme.Mouse)
                {
                    m_uiButtonLabel.text = T_A7F32A9D.Get("TUTORIAL_CODE_WALK_PC");
                    // [Button1] becomes the interact binding and [Button2] the action-down
                    // binding.
                    m_uiButtonLabel.text = m_uiButtonLabel.text.Replace("[Button1]", T_408CFC35.GetInlineString(eGameInput.kInteract));
                    m_uiButtonLabel.text = m_uiButtonLabel.text.Replace("[Button2]", T_408CFC35.GetInlineString(eGameInput.kActionDown));
                }
            }
            else if (m_currentLesson == T_64B68373.eCurrentLesson.kObjective)
            {
                m_uiButtonLabel.text = T_A7F32A9D.Get("TUTORIAL_CODE_OBJECTIVE");
                
                if (T_408CFC35.CurrentScheme == UICamera.ControlScheme.Controller && (T_A6E913D1.Instance.m_inputManager.GetControlType() == eControlType.kPS3 || T_A6E913D1.Instance.m_inputManager.GetControlType() == eControlType.kPS4))
                {
                    m_uiButtonLabel.text = m_uiButtonLabel.text.Replace("[Button]", "[PL2]");
                }
                else if (T_408CFC35.CurrentScheme == UICamera.ControlScheme.Controller)
                {
                    m_uiButtonLabel.text = m_uiButtonLabel.text.Replace("[Button]", "[XL2]");
                }
                else if (T_408CFC35.CurrentScheme == UICamera.ControlScheme.Mouse)
                {
                    // The objective prompt shows the kCheckObjective binding.
                    m_uiButtonLabel.text = m_uiButtonLabel.text.Replace("[Button]", T_408CFC35.GetInlineString(eGameInput.kCheckObjective));
                }
            }
            else if (m_currentLesson == T_64B68373.eCurrentLesson.kCloseWindow)
            {
                // Closing the window clears the prompt.
                m_uiButtonLabel.text = string.Empty;
            }
        }
        else if (m_currentLesson == T_64B68373.eCurrentLesson.kWalk)
        {
            // Fallback without localization: the same lesson and scheme choices, with fixed
            // English text and the same glyph tags. Here an unmatched scheme writes nothing, so
            // the label keeps its earlier text.
            if (T_408CFC35.CurrentScheme == UICamera.ControlScheme.Controller && (T_A6E913D1.Instance.m_inputManager.GetControlType() == eControlType.kPS3 || T_A6E913D1.Instance.m_inputManager.GetControlType() == eControlType.kPS4))
            {
                m_uiButtonLabel.text = "Use [PL] to walk";
            }
            else if (T_408CFC35.CurrentScheme == UICamera.ControlScheme.Controller)
            {
                m_uiButtonLabel.text = "Use [XL] to walk";
            }
            else if (T_408CFC35.CurrentScheme == UICamera.ControlScheme.Mouse)
            {
                // Same four-binding order as the localized walk prompt.
                m_uiButtonLabel.text = "Use " + T_408CFC35.GetInlineString(eGameInput.kMovementYPositive) + T_408CFC35.GetInlineString(eGameInput.kMovementXNegative) + T_408CFC35.GetInlineString(eGameInput.kMovementYNegative) + T_408CFC35.GetInlineString(eGameInput.kMovementXPositive) + " to walk";
            }
        }
        else if (m_currentLesson == T_64B68373.eCurrentLesson.kCamera)
        {
            if (T_408CFC35.CurrentScheme == UICamera.ControlScheme.Controller && (T_A6E913D1.Instance.m_inputManager.GetControlType() == eControlType.kPS3 || T_A6E913D1.Instance.m_inputManager.GetControlType() == eControlType.kPS4))
            {
                m_uiButtonLabel.text = "Use [PR] to move camera";
            }
            else if (T_408CFC35.CurrentScheme == UICamera.ControlScheme.Controller)
            {
                m_uiButtonLabel.text = "Use [XR] to move camera";
            }
            else if (T_408CFC35.CurrentScheme == UICamera.ControlScheme.Mouse)
            {
                m_uiButtonLabel.text = "Use [MOUSE] to move camera";
            }
        }
        else if (m_currentLesson == T_64B68373.eCurrentLesson.kRun)
        {
            if (T_408CFC35.CurrentScheme == UICamera.ControlScheme.Controller && (T_A6E913D1.Instance.m_inputManager.GetControlType() == eControlType.kPS3 || T_A6E913D1.Instance.m_inputManager.GetControlType() == eControlType.kPS4))
            {
                m_uiButtonLabel.text = "Hold down [PR2] to move faster";
            }
            else if (T_408CFC35.CurrentScheme == UICamera.ControlScheme.Controller)
            {
                m_uiButtonLabel.text = "Hold down [XR2] to move faster";
            }
            else if (T_408CFC35.CurrentScheme == UICamera.ControlScheme.Mouse)
            {
                // The jog binding is spliced into fixed text, as in the localized run prompt.
                m_uiButtonLabel.text = "Hold down " + T_408CFC35.GetInlineString(eGameInput.kJog) + " to move faster";
            }
        }
        else if (m_currentLesson == T_64B68373.eCurrentLesson.kInteract)
        {
            if (T_408CFC35.CurrentScheme == UICamera.ControlScheme.Controller && (T_A6E913D1.Instance.m_inputManager.GetControlType() == eControlType.kPS3 || T_A6E913D1.Instance.m_inputManager.GetControlType() == eControlType.kPS4))
            {
                m_uiButtonLabel.text = "Approach the fence and press [PAD] to jump it.";
            }
            else if (T_408CFC35.CurrentScheme == UICamera.ControlScheme.Controller)
            {
                m_uiButtonLabel.text = "Approach the fence and press [XAD] to jump it.";
            }
            else if (T_408CFC35.CurrentScheme == UICamera.ControlScheme.Mouse)
            {
                // The keyboard interact prompt names two bindings: interact to hold and
                // action-down to press.
                m_uiButtonLabel.text = "Approach the fence, hold down " + T_408CFC35.GetInlineString(eGameInput.kInteract) + ", and press " + T_408CFC35.GetInlineString(eGameInput.kActionDown) + " to jump it.";
            }
        }
        else if (m_currentLesson == T_64B68373.eCurrentLesson.kObjective)
        {
            if (T_408CFC35.CurrentScheme == UICamera.ControlScheme.Controller && (T_A6E913D1.Instance.m_inputManager.GetControlType() == eControlType.kPS3 || T_A6E913D1.Instance.m_inputManager.GetControlType() == eControlType.kPS4))
            {
                m_uiButtonLabel.text = "Press and hold [PL2] to view your objective.";
            }
            else if (T_408CFC35.CurrentScheme == UICamera.ControlScheme.Controller)
            {
                m_uiButtonLabel.text = "Press and hold [XL2] to view your objective.";
            }
            else if (T_408CFC35.CurrentScheme == UICamera.ControlScheme.Mouse)
            {
                // Uses the kCheckObjective binding, as in the localized path.
                m_uiButtonLabel.text = "Press and hold " + T_408CFC35.GetInlineString(eGameInput.kCheckObjective) + " to view your objective.";
            }
        }
        else if (m_currentLesson == T_64B68373.eCurrentLesson.kCloseWindow)
        {
            // Clears the prompt, as in the localized path.
            m_uiButtonLabel.text = string.Empty;
        }
    }
}
