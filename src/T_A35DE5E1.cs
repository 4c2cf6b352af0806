/*
 * Drives a dialogue choice window that runs in two modes. In ordinary choices, entries go on four
 * buttons by their preferred slot. In a timed backtalk duel, a second button set works with point
 * markers, a countdown timer and win or lose animations. SetupChoices fills the buttons from a
 * choice node and remembers that node in m_lastChoice. ChoiceMade and ChoiceButtonPressed,
 * registered as the button UIs' callbacks, hand the picked entry to the graph node or to
 * BacktalkManager, then clear the buttons. The timer icon's sprite name also works as the flag
 * that stops the countdown once a result shows, and m_currentChoices is indexed by button in
 * ordinary mode but by order of appearance in a duel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ALRALIA;
using ALRALIA._14FDF87F1;
using _1C948E24B;
using _1C948E24B._19184704F;

public class T_A35DE5E1 : T_A67E7A0 {
    public T_6876113C m_choiceUI;
    public T_6876113C m_btChoiceUI;
    public UISlider m_backtalkBar;
    /// <summary>
    /// Selects the duel layout. SetupBacktalk treats 1 as the bar-only layout and anything else as
    /// the point-marker layout, UpdateBacktalk handles 2 and 3 specially, and SetBTTarget ignores
    /// 2.
    /// </summary>
    public int m_btVersion;
    public UISlider m_btTimer;
    public UISprite m_btTimerSprite;
    public UISprite m_btTimerSprite2;
    public UISprite[] m_btTimerSprites;
    public UISprite m_btTimerBG;
    public T_4609CBAE m_btTimerTween;
    public GameObject m_btParent;
    public GameObject[] m_btStarter;
    public UISprite[] m_btOpponentSprite;
    public UISprite[] m_btPlayerSprite;
    public UIWidget m_fadingWidget;
    public UITable m_btGreenTable;
    public UITable m_btRedTable;
    public UISlider[] m_btGreenPoints;
    public UISlider[] m_btRedPoints;
    public T_4609CBAE[] m_btGreenTweens;
    public T_4609CBAE[] m_btRedTweens;
    public T_4609CBAE[] m_choiceTweens;
    public T_4609CBAE[] m_resultTweens;
    public T_4609CBAE[] m_winResultTweens;
    public T_4609CBAE[] m_loseResultTweens;
    
    /// <summary>
    /// In ordinary mode, after FillRemainingChoices, this holds four entries indexed by button
    /// slot, with null for empty slots. In duel mode it holds only the shown entries in the order
    /// they appear.
    /// </summary>
    public List<ALRALIA.T_5B75ACD9> m_currentChoices = new List<ALRALIA.T_5B75ACD9>();
    /// <summary>
    /// Horizontal shift applied to choices 1 and 3 when their backtalk starter icons are shown, so
    /// the label makes room for the icons.
    /// </summary>
    private Vector3 m_starterGapDistance = new Vector3(65.0f, 0.0f, 0.0f);
    /// <summary>
    /// Width of one green marker as a fraction of the whole bar, replaced by 1 / PointsPossible in
    /// SetupBacktalk. With 5 possible points it is 0.2.
    /// </summary>
    private float m_pointFraction = 0.2f;
    
    /// <summary>
    /// Node whose choices are on screen. The duel branch of SetupChoices compares against it to
    /// skip rebuilding the same node, and ChoiceButtonPressed ignores presses whose node differs.
    /// </summary>
    public ALRALIA._14FDF87F1.T_74A043F9 m_lastChoice;
    
    /// <summary>
    /// Layout positions captured in Awake before any starter shift, so SetupChoices can restore
    /// choices 1 and 3 each time.
    /// </summary>
    private Vector3 m_choice1Position;
    private Vector3 m_choice3Position;
    
    private const float kChoiceRevealInterval = 0.35f;
    private T_3A129DE7 m_choiceRevealTimer = new T_3A129DE7();
    /// <summary>
    /// Seconds cut from the points timer's length so the countdown bar reaches empty slightly
    /// before the timer itself ends.
    /// </summary>
    private const float kTimerEndPadding = 0.25f;
    /// <summary>
    /// True while CR_WaitAndClose is pending, and CloseWindow ignores close requests while it is
    /// set.
    /// </summary>
    private bool m_waitingToClose;
    
    /// <summary>
    /// Scratch list reused for every child search so no new list is created per choice. Each use
    /// clears it before and after.
    /// </summary>
    private List<T_B5C3F8AC> m_backtalkNodes = new List<T_B5C3F8AC>();
    
    private const string kPlayerIcon = "chloe_icon";
    private const string kHourglassSprite = "hourglass_splotch";
    
    /// <summary>
    /// Green markers shown, one fewer than the points required, because reaching the required count
    /// plays the win result instead of a marker.
    /// </summary>
    private int m_greenPointCount;
    private int m_redPointCount;
    /// <summary>
    /// Static play settings shared by every instance and rebuilt in each Awake.
    /// </summary>
    public static T_E8819104.CriPlayParams s_btGreenParams;
    public static T_E8819104.CriPlayParams s_btRedParams;
    public static T_E8819104.CriPlayParams s_btTimerParams;
    /// <summary>
    /// Handle for the looping timer sound, kept so the sound can be released when the countdown
    /// stops or the window closes.
    /// </summary>
    private T_E8819104.PlayBackToken m_timerSoundToken;
    private uint m_timerSoundId;

    private T_6D7C1D07 BacktalkManager
    {
        get
        {
            return T_A6E913D1.Instance.m_backtalkManager;
        }
    }
    
    private bool InBacktalk
    {
        get
        {
            return BacktalkManager.InBacktalk;
        }
    }
    
    private bool BacktalkRunning
    {
        get
        {
            return BacktalkManager.BacktalkRunning;
        }
    }
    
    /// <summary>
    /// Returns a constant true, so the staggered reveal in Update and the reveal timer start in
    /// SetupChoices do not run while it stays so.
    /// </summary>
    private bool ShowAllChoicesAtOnce {
        get {
            return true;
        }
    }
    
    /// <summary>
    /// Wires both button UIs to the same callbacks and puts every tween group in a disabled, reset
    /// state at unit scale. Choice positions are captured here before SetupChoices can move them.
    /// </summary>
    public override void Awake() {
        base.Awake();
        this.m_choiceUI.m_choiceMadeCallback = this.ChoiceMade;
        this.m_choiceUI.m_choiceDoneCallback = this.ChoiceButtonPressed;
        for (int i = 0; i < this.m_choiceTweens.Length; i++)
        {
            this.m_choiceTweens[i].EnableTweens(false);
        }
        this.m_choiceRevealTimer.Init(kChoiceRevealInterval);
        this.m_choice1Position = this.m_choiceUI.m_choices[1].transform.localPosition;
        this.m_choice3Position = this.m_choiceUI.m_choices[3].transform.localPosition;
        this.m_btChoiceUI.m_choiceMadeCallback = this.ChoiceMade;
        this.m_btChoiceUI.m_choiceDoneCallback = this.ChoiceButtonPressed;
        for (int i = 0; i < this.m_btGreenTweens.Length; i++) {
            this.m_btGreenTweens[i].EnableTweens(false);
            // Marker tweens start with playForward off. UpdatePoints and UpdatePointsLost switch
            // it on only when a marker is actually filled.
            this.m_btGreenTweens[i].m_playForward = false;
            this.m_btGreenTweens[i].ResetTweens(false);
            for (int j = 0; j < this.m_btGreenTweens[i].m_tweens.Length; j++) {
                this.m_btGreenTweens[i].m_tweens[j].transform.localScale = Vector3.one;
            }
        }
        for (int i = 0; i < this.m_btRedTweens.Length; i++) {
            this.m_btRedTweens[i].EnableTweens(false);
            this.m_btRedTweens[i].m_playForward = false;
            this.m_btRedTweens[i].ResetTweens(false);
            for (int j = 0; j < this.m_btRedTweens[i].m_tweens.Length; j++) {
                this.m_btRedTweens[i].m_tweens[j].transform.localScale = Vector3.one;
            }
        }
        for (int i = 0; i < this.m_resultTweens.Length; i++) {
            this.m_resultTweens[i].EnableTweens(false);
            this.m_resultTweens[i].ResetTweens(false);
        }
        for (int i = 0; i < this.m_winResultTweens.Length; i++) {
            this.m_winResultTweens[i].EnableTweens(false);
        }
        for (int i = 0; i < this.m_loseResultTweens.Length; i++) {
            this.m_loseResultTweens[i].EnableTweens(false);
        }
        this.m_btTimerTween.EnableTweens(false);
        this.m_btTimerTween.ResetTweens(false);
        s_btGreenParams = new T_E8819104.CriPlayParams("Check", "Global", null, T_E8819104.ePriorityLevel.High, 1f, 0, 1f, false, null, 0f, global::System.String.Empty, string.Empty);
        s_btRedParams = new T_E8819104.CriPlayParams("X", "Global", null, T_E8819104.ePriorityLevel.High, 1f, 0, 1f, false, null, 0f, global::System.String.Empty, string.Empty);
        s_btTimerParams = new T_E8819104.CriPlayParams("BTTimer", "Global", null, T_E8819104.ePriorityLevel.High, 1f, 0, 1f, false, null, 0f, global::System.String.Empty, string.Empty);
    }
    
    public override void Start() {
        base.Start();
        // Both tables are laid out here and the marker tweens pointed forward, after Awake has
        // reset them.
        this.m_btGreenTable.Reposition();
        this.m_btRedTable.Reposition();
        for (int i = 0; i < this.m_btGreenTweens.Length; i++) {
            this.m_btGreenTweens[i].SetDirection(true);
        }
        for (int i = 0; i < this.m_btRedTweens.Length; i++) {
            this.m_btRedTweens[i].SetDirection(true);
        }
    }
    
    /// <summary>
    /// Outside a duel, opening clears everything. During a duel, the marker tables are re-enabled
    /// and re-laid out so a reopened window keeps its markers in place.
    /// </summary>
    public override void OnOpen() {
        base.OnOpen();
        if (!this.InBacktalk) {
            this.ResetWindow();
        }
        else if (this.m_btParent.activeInHierarchy) {
            this.m_btRedTable.enabled = true;
            this.m_btRedTable.Reposition();
            this.m_btGreenTable.enabled = true;
            this.m_btGreenTable.Reposition();
        }
    }
    
    public override void UpdateAcceptingInput() {
        base.UpdateAcceptingInput();
        this.m_choiceUI.UpdateAcceptingInput(this.AcceptingInput);
        this.m_btChoiceUI.UpdateAcceptingInput(this.AcceptingInput);
    }
    
    /// <summary>
    /// Builds the duel widgets from BacktalkManager's counts, then draws the first state through
    /// UpdateBacktalk. PointsPossible must be nonzero for the fraction. For example, 5 possible
    /// points with 3 required give 2 green and 2 red markers and a fraction of 0.2.
    /// </summary>
    public void SetupBacktalk() {
        this.m_pointFraction = 1f / (float)this.BacktalkManager.PointsPossible;
        this.ResetWindow();
        this.m_btParent.SetActive(true);
        switch (this.m_btVersion)
        {
            default:
                // Restoring the hourglass sprite re-arms the countdown in UpdateBacktalk, which
                // stops once the sprite name changes to a result icon.
                this.m_btTimerSprite.spriteName = "hourglass_splotch";
                this.m_btTimerSprite2.alpha = 0f;
                this.m_btTimerSprite.alpha = 1f;
                this.m_btTimer.value = 0f;
                this.m_btTimer.gameObject.SetActive(true);
                this.m_btTimerBG.gameObject.SetActive(true);
                this.m_btGreenTable.gameObject.SetActive(true);
                this.m_btRedTable.gameObject.SetActive(true);
                this.m_backtalkBar.gameObject.SetActive(false);
                T_531F2DD3.SetSprite(this.m_btOpponentSprite[0], this.BacktalkManager.Opponent.ToLower() + "_icon", true);
                // The second opponent sprite copies whatever name the first one resolved to, so
                // both always show the same icon.
                T_531F2DD3.SetSprite(this.m_btOpponentSprite[1], this.m_btOpponentSprite[0].spriteName, true);
                this.m_btOpponentSprite[0].transform.localScale = Vector3.one;
                this.m_btOpponentSprite[1].transform.localScale = Vector3.one;
                this.m_btPlayerSprite[0].transform.localScale = Vector3.one;
                this.m_btPlayerSprite[1].transform.localScale = Vector3.one;
                this.m_greenPointCount = this.BacktalkManager.RequiredPoints - 1;
                for (int i = 0; i < this.m_btGreenPoints.Length; i++)
                {
                    this.m_btGreenPoints[i].value = 0f;
                    // Only the first m_greenPointCount sliders are shown. The rest stay hidden,
                    // and a warning is logged if there are too few sliders.
                    this.m_btGreenPoints[i].gameObject.SetActive(i < this.m_greenPointCount);
                }
                this.m_btGreenTable.enabled = true;
                this.m_btGreenTable.Reposition();
                if (this.m_greenPointCount > this.m_btGreenPoints.Length)
                {
                    Debug.LogWarning("Backtalk UI does not handle " + this.m_greenPointCount + " green points");
                }
                // Red markers count how many points can be missed before the duel is lost. With 5
                // possible and 3 required that is 2.
                this.m_redPointCount = this.BacktalkManager.PointsPossible - this.BacktalkManager.RequiredPoints;
                for (int i = 0; i < this.m_btRedPoints.Length; i++)
                {
                    this.m_btRedPoints[i].value = 0f;
                    this.m_btRedPoints[i].gameObject.SetActive(i < this.m_redPointCount);
                }
                this.m_btRedTable.enabled = true;
                this.m_btRedTable.Reposition();
                if (this.m_redPointCount > this.m_btRedPoints.Length)
                {
                    Debug.LogWarning("Backtalk UI does not handle " + this.m_redPointCount + " red points");
                }
                break;
            case 1:
                this.m_btGreenTable.gameObject.SetActive(false);
                this.m_btRedTable.gameObject.SetActive(false);
                this.m_btTimer.gameObject.SetActive(false);
                this.m_backtalkBar.gameObject.SetActive(true);
                break;
        }
        this.UpdateBacktalk();
    }

    /// <summary>
    /// Returns true when a set of choices is shown or auto-picked. It returns false when the node
    /// is null or has no choices, which hides the relevant UI, or when a duel is running and the
    /// node is the one already displayed.
    /// </summary>
    public bool SetupChoices(ALRALIA._14FDF87F1.T_74A043F9 choiceNode)
    {
        if (!this.InBacktalk)
        {
            if (choiceNode != null && choiceNode.dialogChoice.m_choices != null && choiceNode.dialogChoice.m_choices.Count > 0)
            {
                this.m_lastChoice = choiceNode;
                // Every button is cleared before filling, so a button with no entry ends up with
                // empty text and counts as not visible below.
                for (int i = 0; i < this.m_choiceUI.m_choices.Length; i++)
                {
                    this.m_choiceUI.m_choices[i].Clear();
                    this.m_choiceUI.m_choices[i].m_label.insideColorIndex = 0;
                }
                this.m_choiceUI.gameObject.SetActive(true);
                for (int i = 0; i < this.m_btStarter.Length; i++)
                {
                    this.m_btStarter[i].gameObject.SetActive(false);
                }
                this.m_choiceUI.m_choices[1].transform.localPosition = this.m_choice1Position;
                this.m_choiceUI.m_choices[3].transform.localPosition = this.m_choice3Position;
                // Four slots indexed by button. An entry is placed once its preferred slot or the
                // next free slot is known.
                T_5B75ACD9[] slots = new T_5B75ACD9[4];
                this.m_currentChoices = new List<ALRALIA.T_5B75ACD9>(choiceNode.dialogChoice.m_choices);
                // Walks backwards so RemoveAt never shifts an entry that has not been visited yet.
                // As a result, when two entries share a preferred slot, the later one gets it and
                // the earlier one falls through to FillRemainingChoices.
                for (int i = this.m_currentChoices.Count - 1; i >= 0; i--)
                {
                    if (this.m_currentChoices[i].preferredChoice != 0)
                    {
                        // Maps preference 1 to 4 onto button slots 3, 1, 0, 2. This is the same
                        // order GetNextFreeSlot uses to fill gaps, so preference 1 takes the first
                        // slot that would be auto-filled.
                        int slot = (int)(this.m_currentChoices[i].preferredChoice - 1);
                        switch (slot)
                        {
                            case 0:
                                slot = 3;
                                break;
                            case 1:
                                slot = 1;
                                break;
                            case 2:
                                slot = 0;
                                break;
                            case 3:
                                slot = 2;
                                break;
                        }
                        if (this.m_currentChoices[i].conditional == null || T_A6E913D1.Instance.m_gameStateManager.EvaluateConditional(this.m_currentChoices[i].conditional))
                        {
                            // An entry whose preferred slot is already taken is left in the list
                            // and placed later with the non-preferred entries.
                            if (slots[slot] == null)
                            {
                                slots[slot] = this.m_currentChoices[i];
                                if (choiceNode.dialogChoice != null && choiceNode.dialogChoice.isMajorChoice)
                                {
                                    this.m_choiceUI.m_choices[slot].Setup(this.m_currentChoices[i].text.ToUpper(), this.m_currentChoices[i].localizationKey, this.m_currentChoices[i].LocalizationSheet, this.m_choiceUI.m_reqMouseClick, this.m_currentChoices[i].underlineChoice);
                                    T_A6E913D1.Instance.m_dawnUI.MajorChoiceStarted();
                                }
                                else
                                {
                                    this.m_choiceUI.m_choices[slot].Setup(this.m_currentChoices[i].text, this.m_currentChoices[i].localizationKey, this.m_currentChoices[i].LocalizationSheet, this.m_choiceUI.m_reqMouseClick, this.m_currentChoices[i].underlineChoice);
                                }
                                this.m_backtalkNodes.Clear();
                                // A choice with child nodes of the backtalk type shows the two
                                // starter icons for its slot. Starters are stored in pairs, at
                                // slot*2 and slot*2+1.
                                this.m_currentChoices[i].GetChildrenOfType<T_B5C3F8AC>(this.m_backtalkNodes);
                                if (this.m_backtalkNodes != null && this.m_backtalkNodes.Count > 0)
                                {
                                    this.m_btStarter[slot * 2].gameObject.SetActive(true);
                                    this.m_btStarter[slot * 2 + 1].gameObject.SetActive(true);
                                    if (slot == 3)
                                    {
                                        this.m_choiceUI.m_choices[slot].transform.localPosition = this.m_choice3Position - this.m_starterGapDistance;
                                    }
                                    else if (slot == 1)
                                    {
                                        this.m_choiceUI.m_choices[slot].transform.localPosition = this.m_choice1Position + this.m_starterGapDistance;
                                    }
                                }
                                this.m_backtalkNodes.Clear();
                                // Placed entries are removed, so the list passed on holds only the
                                // entries still waiting for a slot.
                                this.m_currentChoices.RemoveAt(i);
                            }
                        }
                        else
                        {
                            this.m_currentChoices.RemoveAt(i);
                        }
                    }
                    else if (this.m_currentChoices[i].conditional != null && !T_A6E913D1.Instance.m_gameStateManager.EvaluateConditional(this.m_currentChoices[i].conditional))
                    {
                        this.m_currentChoices.RemoveAt(i);
                    }
                }
                this.FillRemainingChoices(choiceNode, this.m_currentChoices, slots);
                this.m_choiceUI.freezeSelection = false;
                // A button counts as visible only if it is enabled and has label text after
                // filling.
                int visibleCount = 0;
                int lastVisible = -1;
                for (int i = 0; i < this.m_choiceUI.m_choices.Length; i++)
                {
                    if (this.m_choiceUI.m_choices[i].enabled && !string.IsNullOrEmpty(this.m_choiceUI.m_choices[i].m_label.text))
                    {
                        visibleCount++;
                        lastVisible = i;
                    }
                }
                // With no visible buttons, the node is told to use its fallback exit instead of
                // waiting for input.
                if (visibleCount == 0 && choiceNode != null && choiceNode.dialogChoice != null && choiceNode.dialogChoice.fallbackGraphObject != null)
                {
                    choiceNode.m_useFallbackExit = true;
                }
                // A single visible choice on an auto-complete node is pressed at once. The return
                // skips the subtitle flag below, and ChoiceButtonPressed resets the choices
                // anyway.
                if (choiceNode.autoComplete && visibleCount == 1 && lastVisible >= 0)
                {
                    this.ChoiceButtonPressed((eInteractMenu)lastVisible);
                    return true;
                }
                T_2F0DA2D9 window = T_E7B3064D.Singleton.GetWindow<T_2F0DA2D9>("SubtitleWindow");
                if (window != null)
                {
                    window.IsUnderDialog = true;
                }
                return true;
            }
            else
            {
                this.m_choiceUI.gameObject.SetActive(false);
            }
        }
        else if (choiceNode != this.m_lastChoice)
        {
            if (choiceNode != null && choiceNode.dialogChoice.m_choices != null && choiceNode.dialogChoice.m_choices.Count > 0)
            {
                this.m_lastChoice = choiceNode;
                this.m_currentChoices.Clear();
                for (int i = 0; i < this.m_btChoiceUI.m_choices.Length; i++)
                {
                    this.m_btChoiceUI.m_choices[i].Clear();
                    this.m_choiceTweens[i].ResetTweens(true);
                    this.m_choiceTweens[i].gameObject.SetActive(this.ShowAllChoicesAtOnce);
                }
                this.m_btChoiceUI.gameObject.SetActive(true);
                if (!this.ShowAllChoicesAtOnce)
                {
                    this.m_choiceRevealTimer.Start();
                }
                // Here i counts entries actually shown and j walks all entries. Entries failing
                // their condition are skipped without using a button, and filling stops when the
                // buttons run out.
                for (int i = 0, j = 0; j < choiceNode.dialogChoice.m_choices.Count && i < this.m_btChoiceUI.m_choices.Length; j++)
                {
                    if (choiceNode.dialogChoice.m_choices[j].conditional == null || T_A6E913D1.Instance.m_gameStateManager.EvaluateConditional(choiceNode.dialogChoice.m_choices[j].conditional))
                    {
                        int btNum = 0;
                        // The n-th shown entry goes to button 3, 1, 0, 2 in turn, the same order
                        // as in ordinary mode.
                        switch (i)
                        {
                            case 0:
                                btNum = 3;
                                break;
                            case 1:
                                btNum = 1;
                                break;
                            case 2:
                                btNum = 0;
                                break;
                            case 3:
                                btNum = 2;
                                break;
                        }
                        this.m_currentChoices.Add(choiceNode.dialogChoice.m_choices[j]);
                        if (choiceNode.dialogChoice != null && choiceNode.dialogChoice.isMajorChoice)
                        {
                            this.m_btChoiceUI.m_choices[btNum].Setup(choiceNode.dialogChoice.m_choices[j].text.ToUpper(), choiceNode.dialogChoice.m_choices[j].localizationKey, choiceNode.dialogChoice.m_choices[j].LocalizationSheet, this.m_btChoiceUI.m_reqMouseClick, choiceNode.dialogChoice.m_choices[j].underlineChoice);
                            T_A6E913D1.Instance.m_dawnUI.MajorChoiceStarted();
                        }
                        else
                        {
                            this.m_btChoiceUI.m_choices[btNum].Setup(choiceNode.dialogChoice.m_choices[j].text, choiceNode.dialogChoice.m_choices[j].localizationKey, choiceNode.dialogChoice.m_choices[j].LocalizationSheet, this.m_btChoiceUI.m_reqMouseClick, choiceNode.dialogChoice.m_choices[j].underlineChoice);
                        }
                        i++;
                    }
                }
                for (int i = 0; i < this.m_btStarter.Length; i++)
                {
                    this.m_btStarter[i].gameObject.SetActive(false);
                }
                this.m_choiceUI.m_choices[1].transform.localPosition = this.m_choice1Position;
                this.m_choiceUI.m_choices[3].transform.localPosition = this.m_choice3Position;
                if (this.ShowAllChoicesAtOnce)
                {
                    // Both BacktalkManager timers restart only after the buttons are filled, and
                    // the countdown slider is set full to match the fresh points timer.
                    this.BacktalkManager.m_choicesVisible.Restart();
                }
                this.BacktalkManager.m_pointsTimer.Restart();
                this.m_btTimer.value = 1f;
                this.m_btChoiceUI.freezeSelection = false;
                return true;
            }
            
            this.m_btChoiceUI.gameObject.SetActive(false);
        }
        return false;
    }

    /// <summary>
    /// Returns the first empty slot in order 3, 1, 0, 2, or -1 when all four are taken.
    /// </summary>
    private int GetNextFreeSlot(ALRALIA.T_5B75ACD9[] slots)
    {
        if (slots[3] == null)
        {
            return 3;
        }
        if (slots[1] == null)
        {
            return 1;
        }
        if (slots[0] == null)
        {
            return 0;
        }
        if (slots[2] == null)
        {
            return 2;
        }
        return -1;
    }

    /// <summary>
    /// Puts the waiting entries into free slots in list order until the entries or the slots run
    /// out, then rewrites m_currentChoices as the four slots. Entries left over once all slots are
    /// full are dropped.
    /// </summary>
    private void FillRemainingChoices(ALRALIA._14FDF87F1.T_74A043F9 choiceNode, List<ALRALIA.T_5B75ACD9> remainingChoices, ALRALIA.T_5B75ACD9[] slots)
    {
        int i = this.GetNextFreeSlot(slots);
        for (int j = 0; j < remainingChoices.Count && i < this.m_choiceUI.m_choices.Length; j++)
        {
            if (i < 0)
            {
                break;
            }
            if (remainingChoices[j].conditional == null || T_A6E913D1.Instance.m_gameStateManager.EvaluateConditional(remainingChoices[j].conditional))
            {
                slots[i] = remainingChoices[j];
                if (choiceNode.dialogChoice != null && choiceNode.dialogChoice.isMajorChoice)
                {
                    this.m_choiceUI.m_choices[i].Setup(remainingChoices[j].text.ToUpper(), remainingChoices[j].localizationKey, remainingChoices[j].LocalizationSheet, this.m_choiceUI.m_reqMouseClick, remainingChoices[j].underlineChoice);
                    T_A6E913D1.Instance.m_dawnUI.MajorChoiceStarted();
                }
                else
                {
                    this.m_choiceUI.m_choices[i].Setup(remainingChoices[j].text, remainingChoices[j].localizationKey, remainingChoices[j].LocalizationSheet, this.m_choiceUI.m_reqMouseClick, remainingChoices[j].underlineChoice);
                }
                this.m_backtalkNodes.Clear();
                // Reads m_currentChoices rather than remainingChoices. In SetupChoices both are
                // the same list, so the index j refers to the same entry.
                this.m_currentChoices[j].GetChildrenOfType<T_B5C3F8AC>(this.m_backtalkNodes);
                if (this.m_backtalkNodes != null && this.m_backtalkNodes.Count > 0)
                {
                    this.m_btStarter[i * 2].gameObject.SetActive(true);
                    this.m_btStarter[i * 2 + 1].gameObject.SetActive(true);
                    if (i == 3)
                    {
                        this.m_choiceUI.m_choices[i].transform.localPosition = this.m_choice3Position - this.m_starterGapDistance;
                    }
                    else if (i == 1)
                    {
                        this.m_choiceUI.m_choices[i].transform.localPosition = this.m_choice1Position + this.m_starterGapDistance;
                    }
                }
                this.m_backtalkNodes.Clear();
                // The next free slot is looked up only after a successful placement. An entry
                // failing its condition leaves the current slot open for the next entry.
                i = this.GetNextFreeSlot(slots);
            }
        }
        // After this, index k in m_currentChoices is the entry on button k, which is how
        // ChoiceButtonPressed and ChoiceMade look up the picked entry.
        this.m_currentChoices.Clear();
        for (int j = 0; j < slots.Length; j++)
        {
            this.m_currentChoices.Add(slots[j]);
        }
    }

    public bool ShowNextChoices()
    {
        return this.SetupChoices(T_A6E913D1.Instance.m_graphManager.GetNextOfType<ALRALIA._14FDF87F1.T_74A043F9>());
    }
    
    /// <summary>
    /// Staggered reveal: once per interval it shows choice tween 0, then tween 1. On the following
    /// tick it restarts the visible-choices timer and stops the reveal timer.
    /// </summary>
    public void Update() {
        if (!this.ShowAllChoicesAtOnce && this.m_choiceRevealTimer.Running) {
            this.m_choiceRevealTimer.Update(Time.deltaTime);
            if (this.m_choiceRevealTimer.IsElapsed) {
                if (!this.m_choiceTweens[0].gameObject.activeSelf) {
                    this.m_choiceTweens[0].gameObject.SetActive(true);
                    this.m_choiceRevealTimer.Lap();
                }
                else if (!this.m_choiceTweens[1].gameObject.activeSelf) {
                    this.m_choiceTweens[1].gameObject.SetActive(true);
                    this.m_choiceRevealTimer.Lap();
                }
                else {
                    this.BacktalkManager.m_choicesVisible.Restart();
                    this.m_choiceRevealTimer.Reset();
                }
            }
        }
    }
    
    /// <summary>
    /// Redraws the duel display from BacktalkManager each frame it is called. It does nothing
    /// outside a duel.
    /// </summary>
    public void UpdateBacktalk() {
        if (this.InBacktalk) {
            switch (this.m_btVersion) {
                default:
                    this.m_backtalkBar.value = this.BacktalkManager.CurrentPercent;
                    return;
                case 2:
                    float percent = this.BacktalkManager.CurrentPercent;
                    for (int i = 0; i < this.m_btGreenPoints.Length && i <= this.BacktalkManager.m_points; i++) {
                        // Each marker gets the part of the current percent that falls in its own
                        // span. With percent 0.5 and fraction 0.2 this gives 2.5, 1.5 and 0.5 for
                        // markers 0 to 2.
                        this.m_btGreenPoints[i].value = (percent - (float)i * this.m_pointFraction) / this.m_pointFraction;
                    }
                    return;
                case 3:
                    // Any sprite other than the hourglass means a win or loss icon was set by
                    // UpdatePoints or UpdatePointsLost. The timer then shows full, its fill
                    // sprites hide and the tick sound is released.
                    if (!this.m_btTimerSprite.spriteName.Equals("hourglass_splotch")) {
                        this.m_btTimer.value = 1f;
                        if (this.m_btTimerSprites[0].gameObject.activeSelf) {
                            for (int j = 0; j < this.m_btTimerSprites.Length; j++) {
                                this.m_btTimerSprites[j].gameObject.SetActive(false);
                            }
                        }
                        if (this.m_timerSoundToken != null) {
                            T_E8819104.FreeToken(ref this.m_timerSoundToken, this.m_timerSoundId);
                        }
                    }
                    else if (this.BacktalkManager.m_pointsTimer.Running) {
                        // Counts down from 1 to 0 over TimeSet minus the padding. For example,
                        // TimeSet 5.25 with 2.5 seconds elapsed gives 1 - 2.5 / 5 = 0.5.
                        this.m_btTimer.value = 1f - this.BacktalkManager.m_pointsTimer.TimeElapsed / (this.BacktalkManager.m_pointsTimer.TimeSet - kTimerEndPadding);
                        for (int j = 0; j < this.m_btTimerSprites.Length; j++) {
                            // The tick sound starts when a fill sprite is switched back on,
                            // passing the stored id and token so the sound stays tied to this
                            // window.
                            if (!this.m_btTimerSprites[j].gameObject.activeSelf) {
                                this.m_btTimerSprites[j].gameObject.SetActive(true);
                                this.m_timerSoundId = T_E8819104.Singleton.PlaySound(s_btTimerParams, ref this.m_timerSoundToken, this.m_timerSoundId, 0L, -1f, false);
                            }
                            this.m_btTimerSprites[j].fillAmount = this.m_btTimer.value;
                        }
                    }
                    else {
                        // With no points timer running, the bar empties and the tick sound is
                        // released.
                        this.m_btTimer.value = 0f;
                        if (this.m_btTimerSprites[0].gameObject.activeSelf) {
                            for (int j = 0; j < this.m_btTimerSprites.Length; j++) {
                                this.m_btTimerSprites[j].gameObject.SetActive(false);
                            }
                        }
                        if (this.m_timerSoundToken != null) {
                            T_E8819104.FreeToken(ref this.m_timerSoundToken, this.m_timerSoundId);
                        }
                    }
                    return;
            }
        }
    }
    
    /// <summary>
    /// Fills red markers from the highest index downward as points are lost. With 2 red markers and
    /// 1 point lost, only marker 1 fills, and a marker already full does not replay its tween or
    /// sound.
    /// </summary>
    public void UpdatePointsLost(int pointsLost) {
        for (int i = 0; i < this.m_btRedPoints.Length; i++) {
            if (i >= (this.m_redPointCount - pointsLost) && this.m_btRedPoints[i].value < 1f) {
                this.m_btRedPoints[i].value = 1f;
                this.m_btRedTweens[i].m_playForward = true;
                this.m_btRedTweens[i].ResetTweens(true);
                T_E8819104.Singleton.Play(s_btRedParams, 0L, -1f, false);
            }
        }
        // Losing one more point than there are red markers is the loss. For example, with 5
        // possible and 3 required, the loss comes at 3 points lost. The opponent icon replaces the
        // hourglass, which also halts the countdown in UpdateBacktalk.
        if (pointsLost == (this.BacktalkManager.PointsPossible - this.BacktalkManager.RequiredPoints + 1)) {
            this.m_btTimer.value = 1f;
            this.m_btTimerSprite.spriteName = this.BacktalkManager.Opponent.ToLower() + "_icon";
            this.m_btTimerSprite2.spriteName = this.m_btTimerSprite.spriteName;
            for (int j = 0; j < this.m_btTimerSprites.Length; j++) {
                this.m_btTimerSprites[j].gameObject.SetActive(false);
            }
            this.m_btTimerTween.ResetTweens(true);
            this.m_btTimerBG.gameObject.SetActive(false);
            for (int k = 0; k < this.m_resultTweens.Length; k++) {
                this.m_resultTweens[k].ResetTweens(true);
            }
            for (int l = 0; l < this.m_loseResultTweens.Length; l++) {
                this.m_loseResultTweens[l].ResetTweens(true);
            }
            T_E8819104.Singleton.Play(s_btRedParams, 0L, -1f, false);
        }
    }
    
    /// <summary>
    /// Fills green markers up to the point count and empties the rest without animation. Only
    /// markers going from empty to full tween and play the sound.
    /// </summary>
    public void UpdatePoints(int points) {
        for (int i = 0; i < this.m_greenPointCount; i++) {
            if (i < points) {
                if (this.m_btGreenPoints[i].value < 1f) {
                    this.m_btGreenPoints[i].value = 1f;
                    this.m_btGreenTweens[i].m_playForward = true;
                    this.m_btGreenTweens[i].ResetTweens(true);
                    T_E8819104.Singleton.Play(s_btGreenParams, 0L, -1f, false);
                }
                
            }
            else if (this.m_btGreenPoints[i].value > 0f) {
                this.m_btGreenPoints[i].value = 0f;
            }
        }
        // Reaching the required count plays the win result. Swapping the timer sprite off the
        // hourglass stops the countdown in UpdateBacktalk.
        if (points == this.BacktalkManager.RequiredPoints) {
            this.m_btTimer.value = 1f;
            this.m_btTimerSprite.spriteName = "chloe_icon";
            this.m_btTimerSprite2.spriteName = "chloe_icon";
            this.m_btTimerTween.ResetTweens(true);
            this.m_btTimerBG.gameObject.SetActive(false);
            for (int j = 0; j < this.m_resultTweens.Length; j++) {
                this.m_resultTweens[j].ResetTweens(true);
            }
            for (int j = 0; j < this.m_winResultTweens.Length; j++) {
                this.m_winResultTweens[j].ResetTweens(true);
            }
            T_E8819104.Singleton.Play(s_btGreenParams, 0L, -1f, false);
        }
    }
    
    /// <summary>
    /// Freezes both button sets so no second selection is taken before the next SetupChoices clears
    /// the freeze. m_lastChoice must already be set by SetupChoices.
    /// </summary>
    public void ChoiceMade(eInteractMenu choice) {
        if (this.InBacktalk) {
            this.BacktalkManager.m_choicesVisible.Stop();
        }
        this.m_choiceUI.freezeSelection = true;
        this.m_btChoiceUI.freezeSelection = true;
        // Only the left option can start the duel tutorial, and only when its first duel child
        // carries the tutorial start value. Duel choices are kept in appearance order, the left
        // button holding the first.
        int index = this.InBacktalk ? 0 : (int)choice;
        if (choice == eInteractMenu.kLeft && this.m_currentChoices[index] != null) {
            this.m_backtalkNodes.Clear();
            this.m_currentChoices[index].GetChildrenOfType<T_B5C3F8AC>(this.m_backtalkNodes);
            if (this.m_backtalkNodes != null && this.m_backtalkNodes.Count > 0 && this.m_backtalkNodes[0].BacktalkValue == T_7A847831.s_tutorialStartValue) {
                T_A6E913D1.Instance.m_dawnUI.ShowBTTutorialStep(eBTTutorialStep.kStarted);
            }
            this.m_backtalkNodes.Clear();
        }
        if (this.m_lastChoice.dialogChoice != null && this.m_lastChoice.dialogChoice.isMajorChoice) {
            T_A6E913D1.Instance.m_dawnUI.MajorChoiceMade();
        }
    }

    
    /// <summary>
    /// Resolves the pressed button to an entry and hands it on. In ordinary mode it goes to the
    /// node's m_choiceMade, and in a duel it goes to BacktalkManager.ChoiceMade.
    /// </summary>
    public void ChoiceButtonPressed(eInteractMenu choice)
    {
        T_74A043F9 node = T_A6E913D1.Instance.m_graphManager.CurrentGraphNode as T_74A043F9;
        if (this.InBacktalk)
        {
            // During a duel the choice node is ahead of the current graph node, matching the node
            // ShowNextChoices passes to SetupChoices.
            node = T_A6E913D1.Instance.m_graphManager.GetNextOfType<T_74A043F9>();
        }
        // A press for a node other than the one displayed changes nothing, but still clears the
        // buttons below.
        if (node != null && this.m_lastChoice == node)
        {
            // Direction to index mapping: left and anything unlisted give 0, right 1, up 2 and
            // down 3.
            int choiceIndex = 0;
            switch (choice)
            {
                case eInteractMenu.kRight:
                    choiceIndex = 1;
                    break;
                case eInteractMenu.kUp:
                    choiceIndex = 2;
                    break;
                case eInteractMenu.kDown:
                    choiceIndex = 3;
                    break;
            }
            if (T_9806DB88.s_DLCOutfitSelect)
            {
                T_9806DB88.s_DLCChoiceValue = choiceIndex;
                if (node != null && this.m_currentChoices[(int)choice] != null)
                    node.m_choiceMade = this.m_currentChoices[(int)choice];
            }
            else if (this.InBacktalk)
            {
                T_A6E913D1.Instance.m_dawnUI.EndBTTutorialStep();
                if (this.m_currentChoices.Count <= choiceIndex || this.m_currentChoices[choiceIndex] == null)
                {
                    // An out-of-range or empty entry returns early, which also skips ResetChoices
                    // and the stat update, so the buttons stay on screen.
                    return;
                }
                this.BacktalkManager.ChoiceMade(this.m_currentChoices[choiceIndex]);
            }
            else if (node != null && this.m_currentChoices[(int)choice] != null)
                node.m_choiceMade = this.m_currentChoices[(int)choice];
        }
        this.ResetChoices();
        T_745393DF.AddChoiceToChoicesStat();
    }
    
    /// <summary>
    /// Tints the bar red for a negative target, green for a positive one and white for zero.
    /// Version 2 leaves the colour unchanged.
    /// </summary>
    public void SetBTTarget(float target) {
        switch (this.m_btVersion) {
            case 2:
                break;
            default:
                if (target < 0f) {
                    this.m_backtalkBar.foregroundWidget.color = Color.red;
                }
                else if (target > 0f) {
                    this.m_backtalkBar.foregroundWidget.color = Color.green;
                }
                else {
                    this.m_backtalkBar.foregroundWidget.color = Color.white;
                }
                break;
        }
    }
    
    /// <summary>
    /// By default, closing is deferred through CR_WaitAndClose. The immediate path keeps the duel
    /// widgets if a new duel has already begun.
    /// </summary>
    public void BacktalkEnded(bool delayed = true) {
        if (!delayed) {
            this.m_choiceUI.gameObject.SetActive(false);
            if (!this.InBacktalk) {
                this.m_btParent.SetActive(false);
            }
        }
        else {
            base.StartCoroutine(this.CR_WaitAndClose());
        }
    }
    
    public IEnumerator CR_WaitAndClose() {
        // Sets the flag before waiting so CloseWindow requests during the wait are ignored, and
        // clears it before the immediate close.
        this.m_waitingToClose = true;
        yield return T_DAEEFD72.Seconds(8f);
        this.m_waitingToClose = false;
        this.BacktalkEnded(false);
    }
    
    public override void CloseWindow() {
        if (!this.m_waitingToClose) {
            base.CloseWindow();
        }
    }
    
    /// <summary>
    /// Hides and empties every duel widget and rewinds all marker and result tweens without playing
    /// them, leaving markers at unit scale.
    /// </summary>
    public void ResetBacktalk() {
        this.m_btParent.SetActive(false);
        this.m_backtalkBar.value = 0f;
        this.m_backtalkBar.gameObject.SetActive(false);
        this.SetBTTarget(0f);
        for (int i = 0; i < this.m_btGreenPoints.Length; i++) {
            this.m_btGreenPoints[i].value = 0f;
        }
        for (int i = 0; i < this.m_btRedPoints.Length; i++) {
            this.m_btRedPoints[i].value = 0f;
        }
        this.m_btTimer.value = 0f;
        this.m_btTimerBG.gameObject.SetActive(false);
        this.m_btGreenTable.gameObject.SetActive(false);
        this.m_btRedTable.gameObject.SetActive(false);
        for (int i = 0; i < this.m_btGreenTweens.Length; i++) {
            this.m_btGreenTweens[i].m_playForward = true;
            this.m_btGreenTweens[i].ResetTweens(false);
            for (int j = 0; j < this.m_btGreenTweens[i].m_tweens.Length; j++) {
                this.m_btGreenTweens[i].m_tweens[j].transform.localScale = Vector3.one;
            }
        }
        for (int i = 0; i < this.m_btRedTweens.Length; i++) {
            this.m_btRedTweens[i].m_playForward = true;
            this.m_btRedTweens[i].ResetTweens(false);
            for (int j = 0; j < this.m_btRedTweens[i].m_tweens.Length; j++) {
                this.m_btRedTweens[i].m_tweens[j].transform.localScale = Vector3.one;
            }
        }
        for (int i = 0; i < this.m_resultTweens.Length; i++) {
            this.m_resultTweens[i].ResetTweens(false);
        }
        m_btTimerTween.ResetTweens(false);
    }
    
    /// <summary>
    /// Hides both button sets and blanks their labels, which is what SetupChoices' visibility count
    /// relies on. It also clears the subtitle window's under-dialog flag set in SetupChoices.
    /// </summary>
    public void ResetChoices() {
        this.m_btChoiceUI.gameObject.SetActive(false);
        for (int i = 0; i < this.m_btChoiceUI.m_choices.Length; i++) {
            this.m_btChoiceUI.m_choices[i].m_label.text = string.Empty;
        }
        this.m_choiceUI.gameObject.SetActive(false);
        for (int i = 0; i < this.m_choiceUI.m_choices.Length; i++) {
            this.m_choiceUI.m_choices[i].m_label.text = string.Empty;
        }
        this.m_currentChoices.Clear();
        T_2F0DA2D9 window = T_E7B3064D.Singleton.GetWindow<T_2F0DA2D9>("SubtitleWindow");
        if (window != null)
        {
            window.IsUnderDialog = false;
        }
    }
    
    public override void ResetWindow() {
        // Clearing m_lastChoice first ensures the next duel SetupChoices call is not skipped as a
        // repeat of the old node.
        this.m_lastChoice = null;
        ResetBacktalk();
        ResetChoices();
    }
    
    /// <summary>
    /// Releases the timer tick sound so it does not keep playing after the window closes.
    /// </summary>
    public override void _Close() {
        base._Close();
        this.ResetChoices();
        if (this.m_timerSoundToken != null) {
            T_E8819104.FreeToken(ref this.m_timerSoundToken, this.m_timerSoundId);
        }
    }
}
