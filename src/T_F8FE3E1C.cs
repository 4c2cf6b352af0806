/*
 * Tracks a shared static list of interaction triggers, gives each one a pooled name label, and
 * each frame picks one trigger for the interact prompt. AddTrigger and RemoveTrigger fill and
 * drain the list. Update then scales each label by camera distance and filters the triggers by
 * view angle and range. It passes the best index to ShowInteractUI, or calls HideInteractUI if
 * none qualify. Awake must run first, because AddTrigger returns early until the static name pool
 * exists. SMS and graffiti notifications requested while the window is inactive are held in flags
 * and shown on the next OnEnable.
 */
using UnityEngine;
using System.Collections.Generic;
public class T_F8FE3E1C : T_A67E7A0 {
    /// <summary>
    /// Static and shared by every instance. It holds only triggers accepted by AddTrigger, in the
    /// order they were added, and the index that Update picks points into it.
    /// </summary>
    public static List<T_6FD30C1C> s_currentTriggers = new List<T_6FD30C1C>();
    /// <summary>
    /// In free look, selection uses the view angle alone with no distance check, and both label and
    /// prompt scales follow the camera field of view.
    /// </summary>
    public static bool s_isFreeLook = false;
    public static bool s_namePoolReady = false;
    /// <summary>
    /// While set, AddTrigger refuses triggers and Update removes every trigger each frame.
    /// </summary>
    public static bool s_hideUI = false;
    public float m_distanceScaleFactor = 0.4f;
    public float m_hotspotRadiusInteractPercent = 0.6f;

    public T_572A4969 m_interactUI;

    public T_8F74F848 m_nameUI;

    public T_4609CBAE m_smsNotification;
    public UIButton m_smsButton;
    public UILabel m_smsSender;
    public UILabel m_smsJournal;
    public UITable[] m_smsTables;

    public static CriManaAudioSingleton.CriPlayParams s_smsParams;



    public T_4609CBAE m_graffitiAlertNotification;
    public UIButton m_graffitiButton;
    public UILabel m_graffitiJournal;
    public UITable m_graffitiTable;

    public T_C68D7AA3 m_interactToLeave;
    private static ObjectPool _namePool;
    private const int NamePoolSize = 10;

    public static event System.Action OnReady;

    /// <summary>
    /// Free-look scale is (max(0, d - 2) + 1) * m_distanceScaleFactor * fov / 30. For example, d =
    /// 5 and fov = 60 give 4 * 0.4 * 2 = 3.2.
    /// </summary>
    private const float kNameToggleDistance = 2.0F;
    /// <summary>
    /// Normal scale is (max(0, d - 3) + 1) * 0.28, clamped to the range 1 to 3.5. So d = 10 gives
    /// 2.24, d = 4 gives 0.56 raised to 1, and d = 20 gives 5.04 capped at 3.5.
    /// </summary>
    private const float KNameDepthDistance = 3.0F;
    private const float kNameScaleFalloffRate = 0.28F;
    private const float kMaxUIScale = 3.5F;
    public override void Awake() {
        base.Awake();
        m_nameUI.gameObject.SetActive(false);
        // The template label is hidden, then added to the pool as its first object, and ten more
        // are created. Only after that are the ready flag and OnReady raised, so listeners can
        // safely add triggers.
        _namePool = new ObjectPool(m_nameUI.gameObject, m_nameUI.transform.parent, NamePoolSize, 0);
        _namePool.Add(m_nameUI);
        _namePool.AddObjects(NamePoolSize);
        s_namePoolReady = true;
        if (OnReady != null)
            OnReady();

        HideSMSNotification();
        HideGraffitiAlertNotification();
        // Built once here and played by every ShowSMSNotification call.
        s_smsParams = new CriManaAudioSingleton.CriPlayParams("SMS_Alert", "Global", null, CriManaAudioSingleton.ePriorityLevel.High, 1f, 0, 1f, false, null, 0.0f, string.Empty, string.Empty);
        // Keeps the journal button glyphs in step with the input scheme. The immediate call sets
        // them for the current scheme, and OnDestroy removes the handler so the static event never
        // calls into a destroyed window.
        UICamera.onSchemeChange += SetControlType;
        SetControlType();
    }

    private void OnDestroy()
    {
        UICamera.onSchemeChange -= SetControlType;
    }

    public override void OnEnable() {
        base.OnEnable();

        // A notification requested while the window was inactive is shown now and its flag
        // cleared, so it appears once. Otherwise the notification is hidden.
        if (m_isSmsNotificationShow) {
            ShowSMSNotification();
            m_isSmsNotificationShow = false;
        }
        else
            HideSMSNotification();

        if (m_isGraffitiAlertNotificationShow) {
            ShowGraffitiAlertNotification();
            m_isGraffitiAlertNotificationShow = false;
        }
        else
            HideGraffitiAlertNotification();

        ShowNames();
        HideInteractToLeave();


    }

    public override void OnDisable() {
        base.OnDisable();
        // Dropping the hotspot means the prompt cannot come back with a stale target on the next
        // enable.
        m_interactUI.ClearHotSpot();
        m_interactUI.gameObject.SetActive(false);
    }

    public override void UpdateAcceptingInput() {
        base.UpdateAcceptingInput();
        // The prompt is visible only while the window accepts input and a hotspot is assigned.
        if (m_acceptingInput) {
            if (m_interactUI && m_interactUI.m_choiceUI) {
                m_interactUI.m_choiceUI.UpdateAcceptingInput(true);
            }
                
            if (m_interactUI.hotSpotObj != null) {
                m_interactUI.gameObject.SetActive(true);
            } else
                m_interactUI.gameObject.SetActive(false);
        } else {
            m_interactUI.gameObject.SetActive(false);
        }
    }

    public static void AddAllTriggers(List<T_6FD30C1C> triggers) {
        for (int i = 0; i < triggers.Count; i++) {
            // Skips null entries and triggers whose hotspot is disabled. AddTrigger may still
            // reject the rest.
            if (triggers[i] != null) {
                if (triggers[i].m_hotspotObj.Enabled) {
                    AddTrigger(triggers[i]);
                }
            }
        }
    }

    public static void RemoveAllTriggers() {
        // Each pass removes the current last element, so the list shrinks by one per pass and is
        // empty after Count passes.
        for (int i = s_currentTriggers.Count - 1; i >= 0; i--) {
            RemoveTrigger(s_currentTriggers[s_currentTriggers.Count - 1], true);
        }
    }

    public static void AddTrigger(T_6FD30C1C triggerObj, bool disableHInA = false) {
        // Returns without adding while the pool is not yet built, while the UI is hidden, or for
        // isOnlyTrigger triggers. Nothing checks for duplicates, so adding a listed trigger again
        // gives it a second entry.
        if (_namePool == null)
            return;

        if (s_hideUI || triggerObj.isOnlyTrigger)
            return;

        s_currentTriggers.Add(triggerObj);
        // A trigger keeps its label after removal, so it takes one from the pool only the first
        // time it is added.
        if (triggerObj.m_nameUI == null)
            triggerObj.m_nameUI = (T_8F74F848)_namePool.GetObject(true);

        if (triggerObj.m_nameUI != null) {
            triggerObj.m_nameUI.SetHotSpot(triggerObj, disableHInA);
            triggerObj.m_nameUI.transform.localRotation = Quaternion.identity; //not sure why i need to do this, but w/e
        }

        // Every newly added trigger starts deselected.
        triggerObj.Select(false);
    }

    public static void RemoveTrigger(T_6FD30C1C triggerObj, bool disableHInA = false) {
        // The label stays assigned to the trigger rather than going back to the pool. ClearHotSpot
        // receives the inverse of disableHInA.
        s_currentTriggers.Remove(triggerObj);
        if (triggerObj.m_nameUI != null) {
            triggerObj.m_nameUI.ClearHotSpot(!disableHInA);
        }
    }

    public static bool HasTrigger(T_6FD30C1C triggerObj) {
        return s_currentTriggers.Contains(triggerObj);
    }

    public void Update() {
        if (s_hideUI) {
            HideInteractUI();
            RemoveAllTriggers();
            return;
        }
        if (!m_acceptingInput) {
            return;
        }

        if (s_isFreeLook && GameMain.Instance.m_inputManager.GetInputState(eGameInput.kActionRight, true, true, true) == eInputState.kDown) {
            // In free look, pressing the right action on a freeroam node that allows key exit does
            // two things. It sets the node's exit target to the default and turns on continuous
            // play.
            ALRALIA._14FDF87F1.T_BBB6DDD9 freeroamNode = (ALRALIA._14FDF87F1.T_BBB6DDD9)GameMain.Instance.m_graphManager.CurrentGraphNode;
            if (freeroamNode != null) {
                if (freeroamNode.freeroamObject.canExitWithKey && freeroamNode.freeroamObject.defaultExitTarget != null) {
                    GameMain.Instance.m_graphManager.m_continuousPlayMode = true;
                    freeroamNode.m_exitGraphObject = freeroamNode.freeroamObject.defaultExitTarget;
                }
                else if (!freeroamNode.freeroamObject.canExitWithKey) {
                }
            }
        }

        if (s_currentTriggers.Count > 0 && GameMain.Instance.m_followCamera != null) {
            // A 180-degree threshold lets any trigger qualify in normal mode. Free look narrows it
            // to a third of the field of view, so 60 degrees gives 20.
            float dot = 180.0f;//dont go directly toward front of cam, as it could also be something behind the cam!


            if (s_isFreeLook) {
                dot = T_34182F31.main.fieldOfView / 3;
            }

            // -1 means no trigger has qualified yet.
            int bestIndex = -1;
            for (int i = 0; i < s_currentTriggers.Count; i++) {
                // Triggers without a point target can be neither scaled nor selected.
                if (s_currentTriggers[i].m_pointAt == null)
                    continue;

                float distance = Vector3.Distance(s_currentTriggers[i].m_pointAt.transform.position, GameMain.Instance.m_followCamera.gameObject.transform.position);
                float uiScale = 1.0F;
                float newScale = 1.0F;

                if (s_isFreeLook) {
                    uiScale = (Mathf.Max(0, distance - kNameToggleDistance) + 1.0F) * m_distanceScaleFactor * (T_34182F31.main.fieldOfView / 30.0F);
                    s_currentTriggers[i].m_nameUI.transform.localScale = new Vector3(uiScale, uiScale, 1.0F);
                }
                else if (s_currentTriggers[i] != null && s_currentTriggers[i].m_nameUI != null) { //2016/04/26 null check to fix 夢！隠者の蓑			
                    newScale = (Mathf.Max(0, distance - KNameDepthDistance) + 1.0F) * kNameScaleFalloffRate;
                    newScale = Mathf.Max(1.0F, newScale);
                    newScale = Mathf.Min(newScale, kMaxUIScale);
                    s_currentTriggers[i].m_nameUI.transform.localScale = new Vector3(newScale, newScale, 1.0F);
                }

                Vector3 toTrigger = s_currentTriggers[i].m_pointAt.transform.position - GameMain.Instance.m_followCamera.gameObject.transform.position;
                // Angle between the camera forward and the direction to the trigger. Each accepted
                // trigger lowers the threshold to its own angle, so the loop ends holding the
                // smallest qualifying angle.
                float angleToTrigger = Vector3.Angle(toTrigger, GameMain.Instance.m_followCamera.gameObject.transform.forward);
                if (s_currentTriggers[i].usesAngleInteract) {
                    // Angle-gated triggers use only the horizontal direction. The angle from
                    // trigger to camera against world forward takes a sign from the cross product,
                    // giving -180 to 180, and the trigger is skipped if its valid range rejects
                    // that angle.
                    toTrigger.y = 0.0f;
                    float playerToObjectAngle = Vector3.Angle(-toTrigger, Vector3.forward);
                    if (Vector3.Cross(toTrigger, Vector3.forward).y < 0.0f) {
                        playerToObjectAngle *= -1.0f;
                    }
                    if (!s_currentTriggers[i].GetAngleInteractValid(playerToObjectAngle))
                        continue;
                }


                if (angleToTrigger < dot) {
                    if (s_isFreeLook) {
                        dot = angleToTrigger;
                        bestIndex = i;
                        m_interactUI.transform.localScale = new Vector3(uiScale, uiScale, 1.0f);
                    }
                    else if (distance < s_currentTriggers[i].m_interactDistanceOverride) {
                        dot = angleToTrigger;
                        bestIndex = i;
                        m_interactUI.transform.localScale = Vector2.one * newScale;
                    }
                    else if (GameMain.Instance.m_mainCharacter != null && Vector3.Distance(s_currentTriggers[i].m_pointAt.transform.position, GameMain.Instance.m_mainCharacter.transform.position) < s_currentTriggers[i].m_interactDistanceOverride) {
                        dot = angleToTrigger;
                        bestIndex = i;
                        m_interactUI.transform.localScale = Vector2.one * newScale;
                    }
                }
            }

            if (bestIndex >= 0) {
                ShowInteractUI(bestIndex);
            }
            else {
                HideInteractUI();
            }

        }
        else {
            m_interactUI.ClearHotSpot();
            HideInteractUI();
        }
    }

    public void HideNames() {
        for (int i = 0; i < s_currentTriggers.Count; i++) {
            if (s_currentTriggers[i].m_nameUI != null) {
                s_currentTriggers[i].m_nameUI.Visible(false, false);
            }
        }

        // The label under the prompt is hidden with true as the second argument, unlike the other
        // labels.
        if (m_interactUI.hotSpotObj != null && m_interactUI.hotSpotObj.m_nameUI != null)
            m_interactUI.hotSpotObj.m_nameUI.Visible(false, true);
    }

    public void ShowNames() {
        for (int i = 0; i < s_currentTriggers.Count; i++) {
            if (s_currentTriggers[i].m_nameUI != null) {
                s_currentTriggers[i].m_nameUI.Visible(true, true);
            }
        }
    }

    public void ShowInteractUI(int index) {
        if (s_currentTriggers[index].isOnlyTrigger)
            return;
        if (m_interactUI && m_interactUI.m_choiceUI) {
            m_interactUI.m_choiceUI.UpdateAcceptingInput(true);
        }

        // The hotspot is reassigned only when the chosen trigger's point target differs from the
        // current anchor, so the prompt is not rebuilt every frame. The chosen trigger's label is
        // hidden because the prompt replaces it.
        if (s_currentTriggers[index].m_pointAt != m_interactUI.m_anchor.m_anchorObj) {
            m_interactUI.SetHotspot(s_currentTriggers[index]);
            m_interactUI.gameObject.SetActive(true);
        }
        if (s_currentTriggers[index].m_nameUI != null)
            s_currentTriggers[index].m_nameUI.Visible(false, true);

    }

    public void HideInteractUI() {
        // Restores the label of the trigger that had the prompt before the hotspot is cleared, and
        // resets the shared in-range flag.
        if (m_interactUI.hotSpotObj != null && m_interactUI.hotSpotObj.m_nameUI != null)
            m_interactUI.hotSpotObj.m_nameUI.Visible(true, true);

        m_interactUI.ClearHotSpot();
        m_interactUI.gameObject.SetActive(false);
        T_408CFC35.s_inHotspotRange = false;
    }

    public void ResetInteractUI() {
        if (m_interactUI && m_interactUI.m_choiceUI) {
            m_interactUI.m_choiceUI.UpdateAcceptingInput(true);
        }

        if (m_interactUI.hotSpotObj != null) {
            // Clears and re-sets the same hotspot. If interact is down or held at that moment,
            // interaction starts at once, so a press already in progress still counts.
            T_6FD30C1C objTemp = m_interactUI.hotSpotObj;
            m_interactUI.ClearHotSpot();
            m_interactUI.SetHotspot(objTemp);
            eInputState inputState = GameMain.Instance.m_inputManager.GetInputState(eGameInput.kInteract, true, true, true);
            if (inputState == eInputState.kDown || inputState == eInputState.kHeld) {
                m_interactUI.m_choiceUI.StartInteracting();
            }
        }
    }

    public void ResetHotspots() {
        // Empties the list without clearing labels or hotspots, unlike RemoveAllTriggers.
        s_currentTriggers.Clear();
    }

    public static void Clear() {
    }

    /// <summary>
    /// Pending-show flags, consumed by OnEnable.
    /// </summary>
    bool m_isSmsNotificationShow = false;
    bool m_isGraffitiAlertNotificationShow = false;
    #region Misc
    public void ShowGraffitiAlertNotification() {
        // The table is repositioned only after the notification is activated, so its layout
        // includes it.
        if (gameObject.activeInHierarchy) {
            m_graffitiAlertNotification.gameObject.SetActive(true);
            m_graffitiTable.Reposition();
        }
        else
            m_isGraffitiAlertNotificationShow = true;
    }

    public void HideGraffitiAlertNotification() {
        m_graffitiAlertNotification.ResetTweens(false);
        m_graffitiAlertNotification.gameObject.SetActive(false);
    }

    public void ShowSMSNotification(string senderKey) {
        // The sender is set even when display is deferred, so the later show still has it. It is
        // the localized text converted to title case.
        m_smsSender.text = Utils.ToTitleCase(LocaleManager.Get(senderKey));
        if (gameObject.activeInHierarchy)
            ShowSMSNotification();
        else
            m_isSmsNotificationShow = true;
    }

    public void ShowSMSNotification() {
        // Plays the alert sound on every show, including deferred ones.
        m_smsNotification.gameObject.SetActive(true);
        m_smsTables[0].Reposition();
        m_smsTables[1].Reposition();
        CriManaAudioSingleton.Singleton.Play(s_smsParams);
    }

    public void HideSMSNotification() {
        m_smsNotification.ResetTweens(false);
        m_smsNotification.gameObject.SetActive(false);
    }

    public void ShowInteractToLeave(string leaveTextKey, string questionTextKey, string modelDesc, T_6FD30C1C triggerObj) {
        m_interactToLeave.Setup(leaveTextKey, questionTextKey, modelDesc, triggerObj);
    }

    public void HideInteractToLeave() {
        m_interactToLeave.Clear();
    }

    public void SetControlType() {
        // Restores the journal labels to their localization key and sets the button sprites for
        // kOpenJournal under the current scheme. The tables are then repositioned so the layout
        // takes in the new content.
        m_smsJournal.text = "Journal";
        m_smsJournal.textKey = "GLOBAL_CODE_JOURNAL";
        m_graffitiJournal.text = "Journal";
        m_graffitiJournal.textKey = "GLOBAL_CODE_JOURNAL";
        T_408CFC35.SetSprite(m_smsButton.GetComponent<UISprite>(), eGameInput.kOpenJournal, true);
        T_408CFC35.SetSprite(m_graffitiButton.GetComponent<UISprite>(), eGameInput.kOpenJournal, true);
        m_smsTables[0].Reposition();
        m_smsTables[1].Reposition();
        m_graffitiTable.Reposition();
    }
    #endregion

    public override void ResetWindow() {
        base.ResetWindow();
        // Returns the window to its empty state: no triggers, no prompt, no pending SMS, and both
        // notifications hidden.
        RemoveAllTriggers();
        m_interactUI.ClearHotSpot();
        m_interactUI.gameObject.SetActive(false);
        this.m_isSmsNotificationShow = false;
        HideSMSNotification();

        HideGraffitiAlertNotification();
    }
}
