/*
 * A horizontal option picker built on the base button class T_9E2FDFCF: the player steps an index
 * through m_optionText with left and right input, and the inherited label shows the chosen entry.
 * Update turns navigation buttons, mouse clicks on the arrow sprites and the analog X axis into
 * LeftPressed or RightPressed calls. Each step moves the index, calls RefreshOption and fires the
 * callbacks. RefreshOption keeps the index in range, writes the label text and localization key,
 * and shows an arrow only while the control is selected and a step that way is possible.
 * DisableOption greys the labels and turns the component off, so Update stops reading input.
 */
using UnityEngine;
using M = UnityEngine.MonoBehaviour;

public class T_12B4FFCA : T_9E2FDFCF {

    private const float kAxisThreshold = 0.3f;
    /// <summary>
    /// Label color index that DisableOption(false) restores; Awake replaces the initial 1 with the
    /// label's own index.
    /// </summary>
    private int m_defaultColorIndex = 1;
    /// <summary>
    /// When true, Update casts a ray from the mouse every frame so clicks on the arrow colliders
    /// can step the option; this needs the UI camera found in Start.
    /// </summary>
    public bool m_usesRaycastDepth;
    public UISprite m_leftArrow;
    public UISprite m_rightArrow;
    public string[] m_optionText;
    public string[] m_optionTextKeys;
    public UILabel m_titleLabel;
    public System.Action< int > LeftOptionSelect;
    public System.Action< int > RightOptionSelect;
    /// <summary>
    /// Fired with the new index after every left or right step, after the direction-specific
    /// action, and also by SetCurrentOption.
    /// </summary>
    public System.Action< int > m_changedCallback;
    /// <summary>
    /// While true, RefreshOption leaves the label text and key untouched; any successful left or
    /// right step clears it.
    /// </summary>
    public bool m_ignoreRefreshOnHover;

    private Camera m_uiCamera;
    private int m_currentOption;
    private const int kDisabledColorIndex = 3;

    [TooltipAttribute( "Set to false if the last item in the list shouldn't be normally selectable" )]
    public bool m_lastItemSelectable = true;

    public int CurrentOption {
        get {
            return m_currentOption;
        }
    }

    /// <summary>
    /// Hits from the latest raycast; it starts empty, so a click before the first raycast matches
    /// nothing.
    /// </summary>
    private RaycastHit[] m_raycastHits = new RaycastHit[ 0 ];
    /// <summary>
    /// Latch for held input. It goes false after a navigation step and goes back to true only when
    /// the analog axis returns to the dead zone, so one push moves one option.
    /// </summary>
    private bool m_canNavigate = true;

    public override float SelectTweenTo {
        get {
            return 1.1f;
        }
    }
    public override float PulseTweenTo {
        get {
            return 1.14f;
        }
    }
    public override float PulseTweenDuration {
        get {
            return 0.45f;
        }
    }

    /// <summary>
    /// The arrows start hidden; RefreshOption shows them once the control is selected.
    /// </summary>
    public override void Awake() {
        base.Awake();
        m_leftArrow.gameObject.SetActive( false );
        m_rightArrow.gameObject.SetActive( false );
        m_defaultColorIndex = m_label.insideColorIndex;
    }
    /// <summary>
    /// An out-of-range value is ignored and fires no callback, but RefreshOption still runs; an
    /// in-range value fires m_changedCallback even if it equals the current option.
    /// </summary>
    public void SetCurrentOption( int option ) {
        if( option >= 0 && option < m_optionText.Length ) {
            m_currentOption = option;
            if( m_changedCallback != null ) {
                m_changedCallback( m_currentOption );
            }
        }
        RefreshOption();
    }
    /// <summary>
    /// Refreshing after the base highlight lets the arrows follow the new selection state.
    /// </summary>
    public override void Highlight( bool highlighted, bool force = false, bool quiet = false ) {
        base.Highlight( highlighted, force, quiet );
        RefreshOption();
    }
    private void Start() {
        // Takes the first camera under this object's root; Update needs it for the mouse ray when
        // m_usesRaycastDepth is set.
        m_uiCamera = transform.root.GetComponentInChildren< Camera >();
        if( m_uiCamera == null ) {
            Debug.LogError( "No UI camera was found for " + transform.name );
        }
    }
    public override void Update() {
        if( m_usesRaycastDepth ) {
            Ray ray = m_uiCamera.ScreenPointToRay( Input.mousePosition );
            // Casts up to 1000 units along the mouse ray against layer mask 32 and keeps every hit
            // for the click check below.
            m_raycastHits = Physics.RaycastAll( ray.origin, ray.direction, 1000, 32 );
        }
        // Input is read only while the application has focus and this control is selected. The
        // branches are tried in the order left, right, click, axis, and only one runs per frame.
        if( Application.isFocused && Selected ) {
            if( T_A6E913D1.Instance.m_inputManager.GetInputState( eGameInput.kMenuNavigateLeft, true, true ) == eInputState.kDown ) {
                if( m_canNavigate ) {
                    LeftPressed();
                    m_canNavigate = false;
                }
            } else if( T_A6E913D1.Instance.m_inputManager.GetInputState( eGameInput.kMenuNavigateRight, true, true ) == eInputState.kDown ) {
                if( m_canNavigate ) {
                    RightPressed();
                    m_canNavigate = false;
                }
            } else if( m_usesRaycastDepth && T_A6E913D1.Instance.m_inputManager.GetInputState( eGameInput.kMenuClicked, true, true ) == eInputState.kDown ) {
                // Clicks skip the m_canNavigate latch; the first hit that is either arrow decides
                // the direction and ends the loop.
                for( int i = 0; i < m_raycastHits.Length; i++ ) {
                    if( m_raycastHits[ i ].collider.gameObject.Equals( m_leftArrow.gameObject ) || m_raycastHits[ i ].collider.gameObject.Equals( m_rightArrow.gameObject ) ) {
                        if( m_raycastHits[ i ].collider.gameObject.Equals( m_leftArrow.gameObject ) ) {
                            LeftPressed();
                            break;
                        } else {
                            RightPressed();
                            break;
                        }
                    }
                }
            } else {
                // Analog case: an axis of -0.5 steps left once, and nothing more happens until the
                // value comes back within plus or minus 0.3 and the latch resets.
                float axis = T_A6E913D1.Instance.m_inputManager.GetAxisAndKeyValue( eGameInput.kMenuNavigateX, 1, 0, 0 );
                if( axis < -0.3f ) {
                    if( m_canNavigate ) {
                        LeftPressed();
                        m_canNavigate = false;
                    }
                } else if( axis > 0.3f ) {
                    if( m_canNavigate ) {
                        RightPressed();
                        m_canNavigate = false;
                    }
                } else {
                    m_canNavigate = true;
                }
            }
        }
    }
    public int GetCurrentOption() {
        return m_currentOption;
    }
    /// <summary>
    /// At index 0 nothing happens and no callback fires; otherwise the label is refreshed first,
    /// then LeftOptionSelect and m_changedCallback run in that order.
    /// </summary>
    public void LeftPressed() {
        if( m_currentOption > 0 ) {
            if( m_ignoreRefreshOnHover ) {
                m_ignoreRefreshOnHover = false;
            }
            m_currentOption--;
            RefreshOption();
            if( LeftOptionSelect != null ) {
                LeftOptionSelect( m_currentOption );
            }
            if( m_changedCallback != null ) {
                m_changedCallback( m_currentOption );
            }
        }
    }
    public void RightPressed() {
        // The upper bound depends on m_lastItemSelectable. With 4 options an offset of 1 allows
        // steps while the index is below 3, so it can reach 3; an offset of 2 allows steps only
        // below 2, so it stops at 2.
        int lastOffset = 1;
        if( !m_lastItemSelectable ) {
            lastOffset = 2;
        }
        if( m_currentOption < m_optionText.Length - lastOffset ) {
            if( m_ignoreRefreshOnHover ) {
                m_ignoreRefreshOnHover = false;
            }
            m_currentOption++;
            RefreshOption();
            if( RightOptionSelect != null ) {
                RightOptionSelect( m_currentOption );
            }
            if( m_changedCallback != null ) {
                m_changedCallback( m_currentOption );
            }
        }
    }
    public void RefreshOption() {
        if( m_leftArrow != null || m_rightArrow != null ) {
            // This runs only if at least one arrow sprite is assigned. With an empty m_optionText
            // the clamp yields -1 because its max is below its min, so both the text and the key
            // below are cleared.
            m_currentOption = Mathf.Clamp( m_currentOption, 0, m_optionText.Length - 1 );
            if( m_optionText.Length > 0 ) {
                if( !m_ignoreRefreshOnHover ) {
                    m_label.text = m_optionText[ m_currentOption ];
                }
            } else {
                m_label.text = string.Empty;
            }

            // m_optionTextKeys may be shorter than m_optionText; an index past its end clears the
            // key.
            if( m_currentOption >= 0 && m_currentOption < m_optionTextKeys.Length ) {
                if( !m_ignoreRefreshOnHover ) {
                    m_label.textKey = m_optionTextKeys[ m_currentOption ];
                }
            } else {
                m_label.textKey = string.Empty;
            }
            m_leftArrow.gameObject.SetActive( Selected && m_currentOption > 0 );
            // Same bound as RightPressed, so the right arrow hides exactly where a right step
            // would do nothing.
            int lastOffset = 1;
            if( !m_lastItemSelectable ) {
                lastOffset = 2;
            }
            m_rightArrow.gameObject.SetActive( Selected && m_currentOption < m_optionText.Length - lastOffset );
        }
    }
    /// <summary>
    /// Disabling turns this component off, which stops Update from reading input, sets both labels
    /// to the disabled color and forces the highlight off. Enabling restores the stored default
    /// color but does not highlight again.
    /// </summary>
    public void DisableOption( bool disable ) {
        enabled = !disable;
        if( disable ) {
            m_label.insideColorIndex = kDisabledColorIndex;
            if( m_titleLabel != null ) {
                m_titleLabel.insideColorIndex = kDisabledColorIndex;
            }
            Highlight( false, true );
        } else {
            m_label.insideColorIndex = m_defaultColorIndex;
            if( m_titleLabel != null ) {
                m_titleLabel.insideColorIndex = m_defaultColorIndex;
            }
        }
    }
}
