/*
 * Runs a timed dialog contest against an opponent. Assigning CurrentBTNode starts or closes it,
 * and Update advances it each unpaused frame. ChoiceMade and AllowInterrupt feed the player's pick
 * through TryInterrupt into Interrupt, which scores it. BacktalkEnded records the result in game
 * state and routes the graph to the node's end node. Version, read from the dialog window at
 * start, picks the scoring. Any value other than 2 or 3 moves a bar toward targets and ends at
 * SucceedValue or 0; mode 2 turns the bar into points that drain away; mode 3 counts points,
 * losing one each time a timer runs out.
 */
using UnityEngine;
using System.Collections.Generic;

public class BacktalkManager
{
    /// <summary>
    /// Set by AllowInterrupt, and cleared after an interrupt or by ResetChoices. Together with
    /// m_choice it decides CanInterrupt.
    /// </summary>
    public bool m_canInterrupt = false;

    /// <summary>
    /// The accepted pick for the current choices, null until ChoiceMade takes one. BacktalkEnded
    /// reads null here as no interrupt having happened.
    /// </summary>
    public ALRALIA.T_5B75ACD9 m_choice = null;

    /// <summary>
    /// Set by BacktalkEnded, so BacktalkRunning turns false while the node is still assigned.
    /// </summary>
    private bool m_ended = false;
    private T_A35DE5E1 m_dialogWindow;
    private T_7A847831 m_tutorialWindow;

    /// <summary>
    /// Default-mode motion. Interrupt sets the target value and a direction of -1, 0 or +1, and
    /// SetStepAmount sets the per-second step. ResetTarget zeroes all three, so the bar drains
    /// instead.
    /// </summary>
    private float m_targetValue = 0f;
    private int m_targetDirection = 0;
    private float m_stepAmount = 0f;

    /// <summary>
    /// Bar value worth one point in modes 2 and 3, SucceedValue / PointsPossible; for example 100 /
    /// 5 gives 20.
    /// </summary>
    public float m_valuePerPoint = 0f;
    public int m_points = 0;
    public int m_pointsLost = 0;

    /// <summary>
    /// True when a loss came from CheckPoints(true), the mode-3 timer; ResetBacktalk clears it.
    /// </summary>
    private bool m_lostOnTime = false;
    private const float kChoicesVisibleDelay = 0.5f;

    // stats
    private int m_choiceCount = 0;
    /// <summary>
    /// Milliseconds of unpaused running time, logged with m_choiceCount when the backtalk ends.
    /// </summary>
    private float m_elapsedMs = 0f;

    public Cutscenes.Nodes.BacktalkCutscene CurrentBTNode
    {
        get { return m_currentBTNode; }
        // A non-null node restarts the backtalk from scratch, even if one is already running; null
        // only tells the window it ended.
        set
        {
            m_currentBTNode = value;
            if (m_currentBTNode != null)
                StartBacktalk();
            else
                EndBacktalk();
        }
    }
    private Cutscenes.Nodes.BacktalkCutscene m_currentBTNode = null;

    /// <summary>
    /// Scoring mode copied from the dialog window in StartBacktalk, and kept after ResetBacktalk.
    /// </summary>
    public int Version
    {
        get;
        set;
    }

    /// <summary>
    /// Timers used only by modes 2 and 3. StartBacktalk initialises m_choicesVisible with
    /// kChoicesVisibleDelay, and initialises m_pointsTimer with DrainRate in mode 3.
    /// </summary>
    public T_3A129DE7 m_choicesVisible = new T_3A129DE7();
    public T_3A129DE7 m_pointsTimer = new T_3A129DE7();

    private float m_currentValue = 0f;

    /// <summary>
    /// Reused buffer for the BacktalkResult children of the chosen option; Interrupt clears it
    /// before and after reading it.
    /// </summary>
    private List<_1C948E24B.BacktalkResult> m_valueCheckers = new List<_1C948E24B.BacktalkResult>();

    public bool InBacktalk
    {
        get { return m_currentBTNode != null; }
    }

    public bool BacktalkRunning
    {
        get
        {
            if (m_currentBTNode == null) return false;
            else if (m_ended) return false;
            else return true;
        }
    }

    /// <summary>
    /// Runs Init lazily if the tutorial window is not cached yet, and reports false if it still
    /// cannot be found.
    /// </summary>
    public bool InBacktalkTutorial
    {
        get
        {
            if (m_tutorialWindow != null)
                return m_tutorialWindow.InTutorial;
            Init();
            if (m_tutorialWindow != null)
                return m_tutorialWindow.InTutorial;
            return false;
        }
    }

    /// <summary>
    /// Same lazy lookup as InBacktalkTutorial, falling back to kNone.
    /// </summary>
    public _1C948E24B._19184704F.eBTTutorialStep TutorialStep
    {
        get
        {
            if (m_tutorialWindow != null)
                return m_tutorialWindow.CurrentStep;
            Init();
            if (m_tutorialWindow != null)
                return m_tutorialWindow.CurrentStep;
            return _1C948E24B._19184704F.eBTTutorialStep.kNone;
        }
    }

    /// <summary>
    /// Also the game-state key for the per-opponent count in BacktalkEnded; empty when any link on
    /// the way is null.
    /// </summary>
    public string Opponent
    {
        get
        {
            if (m_currentBTNode != null && m_currentBTNode.backtalk != null && m_currentBTNode.backtalk.Opponent != null)
                return m_currentBTNode.backtalk.Opponent;
            return string.Empty;
        }
    }

    /// <summary>
    /// These getters read the current node's backtalk data and return 0 when no node is set.
    /// </summary>
    public float DrainRate
    {
        get
        {
            if (m_currentBTNode != null)
                return m_currentBTNode.backtalk.DrainRate;
            return 0f;
        }
    }

    public float StartValue
    {
        get
        {
            if (m_currentBTNode != null)
                return m_currentBTNode.backtalk.StartValue;
            return 0f;
        }
    }

    public float SucceedValue
    {
        get
        {
            if (m_currentBTNode != null)
                return m_currentBTNode.backtalk.SucceedValue;
            return 0f;
        }
    }

    public int RequiredPoints
    {
        get
        {
            if (m_currentBTNode != null)
                return m_currentBTNode.backtalk.RequiredPoints;
            return 0;
        }
    }

    public int PointsPossible
    {
        get
        {
            if (m_currentBTNode != null)
                return m_currentBTNode.backtalk.PointsPossible;
            return 0;
        }
    }

    public float CurrentValue
    {
        get
        {
            if (InBacktalk)
                return m_currentValue;
            return 0f;
        }
        set
        {
            // Writes are ignored unless running, and negative values clamp to 0.
            if (BacktalkRunning)
            {
                m_currentValue = Mathf.Max(0f, value);
                switch (Version)
                {
                    case 2:
                        // Mode 2: while the bar is at or below the value of one point fewer, a
                        // point moves from won to lost. With 20 per point and 3 points, a value of
                        // 39 drops to 2 points (39 <= 40), then stops because 39 > 20.
                        while (m_points > 0 && m_currentValue <= (m_points - 1) * m_valuePerPoint)
                        {
                            m_points--;
                            m_pointsLost++;
                            m_dialogWindow.UpdatePointsLost(m_pointsLost);
                        }
                        CheckPoints(false);
                        break;
                    case 3:
                        // do nothing, CurrentValue isn't used, valuePerPoint has been already set
                        break;
                    default:
                        // Default mode ends as soon as the bar reaches SucceedValue (win) or 0
                        // (loss).
                        if (m_currentValue >= SucceedValue)
                        {
                            BacktalkEnded(true);
                        }
                        else if (m_currentValue <= 0f)
                        {
                            BacktalkEnded(false);
                        }
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Fraction of SucceedValue; 30 of 120 gives 0.25. Returns the raw value when SucceedValue is
    /// 0.
    /// </summary>
    public float CurrentPercent
    {
        get
        {
            if (SucceedValue != 0f)
                return m_currentValue / SucceedValue;
            return m_currentValue;
        }
    }

    public bool CanInterrupt
    {
        get
        {
            // True while running if AllowInterrupt has fired and a pick is stored, or if the
            // graph's current node is a T_74A043F9 whose m_choiceMade is set. By operator
            // precedence the && binds tighter than the ||.
            if (BacktalkRunning)
            {
                // check if we have chosen yet and we can interrupt 
                // OR
                // we're in a normal line and the user has chosen something
                if ((m_canInterrupt && m_choice != null)
                    || (T_A6E913D1.Instance.m_graphManager.CurrentGraphNode as ALRALIA._14FDF87F1.T_74A043F9) != null
                    && ((T_A6E913D1.Instance.m_graphManager.CurrentGraphNode as ALRALIA._14FDF87F1.T_74A043F9).m_choiceMade != null))
                {
                    return true;
                }
            }
            return false;
        }
    }

    public void Init()
    {
        // Each window is looked up by name once and cached; later calls retry only one that is
        // still null.
        if (m_dialogWindow == null) m_dialogWindow = T_E7B3064D.Singleton.GetWindow<T_A35DE5E1>("DialogWindow");
        if (m_tutorialWindow == null) m_tutorialWindow = T_E7B3064D.Singleton.GetWindow<T_7A847831>("BTTutorialWindow");
    }

    public void StartBacktalk()
    {
        Init();

        ResetChoices();

        // Version has to be set before the switch, because it picks the setup branch.
        Version = m_dialogWindow.m_btVersion;

        // Must be cleared before CurrentValue is assigned below, since the setter ignores writes
        // unless running.
        m_ended = false;

        m_choiceCount = 0;
        m_elapsedMs = 0f;

        switch (Version)
        {
            case 2:
                m_points = 0;
                m_pointsLost = 0;
                // For example, SucceedValue 100 and PointsPossible 4 give 25 per point.
                m_valuePerPoint = SucceedValue / PointsPossible;
                // In mode 2 this write also runs CheckPoints once with zero points.
                CurrentValue = 0f;

                m_choicesVisible.Init(kChoicesVisibleDelay);
                m_choicesVisible.Reset();
                break;
            case 3:
                m_points = 0;
                m_pointsLost = 0;
                m_valuePerPoint = SucceedValue / PointsPossible;
                CurrentValue = 0f;

                m_pointsTimer.Init(DrainRate);
                m_pointsTimer.Reset();

                m_choicesVisible.Init(kChoicesVisibleDelay);
                m_choicesVisible.Reset();
                break;
            default:
                // Starts from StartValue with no target, so the bar drains until the first choice
                // is scored.
                ResetTarget();
                CurrentValue = StartValue;
                break;
        }

        // The window is set up only after the values are in place, and is then opened.
        m_dialogWindow.SetupBacktalk();

        T_E7B3064D.Singleton.OpenWindow("DialogWindow", false);
    }

    public void EndBacktalk()
    {
        // Only notifies the window; no result is recorded and no game state changes.
        m_dialogWindow.BacktalkEnded(true);
    }

    public void Update()
    {
        // Nothing advances while the game is paused, including m_elapsedMs.
        if (T_A6E913D1.Instance.Paused) return;

        if (BacktalkRunning)
        {
            m_elapsedMs += Time.deltaTime * 1000f;

            switch (Version)
            {
                case 2:
                    // Mode 2 drains the bar only while the choices-visible timer runs. Through the
                    // CurrentValue setter, each drop past a point threshold costs a point.
                    m_choicesVisible.Update(Time.deltaTime);
                    if (m_choicesVisible.Running)
                    {
                        CurrentValue -= T_A6E913D1.Instance.m_backtalkManager.DrainRate * Time.deltaTime;
                    }
                    break;
                case 3:
                    // Mode 3 waits out the choices-visible delay, then runs the points timer. Each
                    // time that timer elapses a point is lost and both timers restart, and the
                    // overshoot past its set time is fed into the restarted choices timer.
                    if (m_choicesVisible.Running)
                    {
                        m_choicesVisible.Update(Time.deltaTime);
                        if (m_choicesVisible.IsElapsed)
                        {
                            m_pointsTimer.Update(Time.deltaTime);
                            if (m_pointsTimer.IsElapsed)
                            {
                                m_choicesVisible.Restart();
                                m_choicesVisible.Update(m_pointsTimer.TimeElapsed - m_pointsTimer.TimeSet);
                                m_pointsTimer.Restart();
                                m_pointsLost++;
                                m_dialogWindow.UpdatePointsLost(m_pointsLost);
                                CheckPoints(true);
                            }
                        }
                    }
                    break;
                default:
                    // With no target the bar drains at DrainRate per second. Otherwise it moves
                    // m_stepAmount per second until it reaches or passes the target, then drains
                    // again. Each write can end the backtalk through the setter.
                    if (m_targetDirection == 0)
                    {
                        // decrease indicator
                        CurrentValue -= T_A6E913D1.Instance.m_backtalkManager.DrainRate * Time.deltaTime;
                    }
                    else
                    {
                        // move indicator in appropriate direction
                        CurrentValue += m_stepAmount * Time.deltaTime;

                        if ((CurrentValue >= m_targetValue && m_targetDirection > 0.0f) ||
                             (CurrentValue <= m_targetValue && m_targetDirection < 0.0f))
                        {
                            ResetTarget();
                        }
                    }
                    break;
            }
            // The window redraws after the value changes, on every running frame.
            m_dialogWindow.UpdateBacktalk();
        }
        else
        {
            // if one of our backtalk ends is our current node,
            // then set the succeeded or failed status and the next node. 
            // this caused issues before with some backtalks in the freeday,
            // which were instanced versions (duplicates) of the original

            if (InBacktalk
                && T_A6E913D1.Instance.m_graphManager.NextNode == null
                && !T_A6E913D1.Instance.m_graphManager.ExitQueued
                && !((T_A6E913D1.Instance.m_graphManager.CurrentGraphNode is ALRALIA._14FDF87F1.T_74A043F9)))
            {

                // Queues the end node only when nothing is queued or exiting and the current node
                // is not a choice node, so a node that is already queued is kept.
                T_A6E913D1.Instance.m_graphManager.NextNode = m_currentBTNode.backtalk.BacktalkEnd;
            }
        }
    }

    public void ShowNextChoices()
    {
        if (BacktalkRunning)
        {
            // Clears the previous pick and both timers before the window shows the next set.
            ResetChoices();
            m_dialogWindow.ShowNextChoices();
        }
    }

    // Called when the user chooses the backtalk
    public void ChoiceMade(ALRALIA.T_5B75ACD9 choice)
    {
        // Picks are accepted only while running and only if they belong to the next choice node in
        // the graph; any other pick is dropped.
        if (!BacktalkRunning || choice == null)
            return;

        var choiceNode = T_A6E913D1.Instance.m_graphManager.GetNextOfType<ALRALIA._14FDF87F1.T_74A043F9>();
        if (choiceNode != null && choiceNode.dialogChoice.m_choices.Contains(choice))
        {
            // Resetting this timer stops mode-2 draining and the mode-3 wait once a pick is
            // accepted.
            m_choicesVisible.Reset();

            switch (Version)
            {
                case 2:
                    // stop the bar
                    CurrentValue = m_points * m_valuePerPoint;
                    m_dialogWindow.UpdateBacktalk();
                    break;
                case 3:
                    // stop the points timer
                    m_pointsTimer.Reset();
                    m_dialogWindow.UpdateBacktalk();
                    break;
            }

            // Counted for the log written when the backtalk ends.
            m_choiceCount++;
            m_choice = choice;

            // ask the manager to try to interrupt at this point.
            TryInterrupt();
        }
    }

    public void AllowInterrupt()
    {
        if (BacktalkRunning)
        {
            // allow the interrupt to happen when the user interacts with the screen
            m_canInterrupt = true;
            TryInterrupt();
        }
    }

    public void TryInterrupt()
    {
        // if we can interrupt the next line,
        // and the user has made a choice, and
        // the player choice is a valid choice from the line,
        // then interrupt
        if (CanInterrupt)
        {

            Interrupt();

            // Cleared after interrupting, so the next line needs another AllowInterrupt.
            m_canInterrupt = false;
        }
    }

    private void Interrupt()
    {
        // Checks again that the stored pick belongs to the next choice node, because TryInterrupt
        // can also run later, from AllowInterrupt.
        var choiceNode = T_A6E913D1.Instance.m_graphManager.GetNextOfType<ALRALIA._14FDF87F1.T_74A043F9>();
        if (choiceNode != null && choiceNode.dialogChoice != null
            && choiceNode.dialogChoice.m_choices.Contains(m_choice))
        {
            // check if its the right one to do the check on
            m_valueCheckers.Clear();
            m_choice.GetChildrenOfType<_1C948E24B.BacktalkResult>(m_valueCheckers);
            float backtalkValue = 0f;
            // Only the first BacktalkResult child counts. With none the value is 0, which scores
            // as a lost point in modes 2 and 3 and sets no target in the default mode.
            if (m_valueCheckers != null && m_valueCheckers.Count > 0)
            {
                backtalkValue = m_valueCheckers[0].BacktalkValue;
            }
            m_valueCheckers.Clear();

            switch (Version)
            {
                case 2:
                    if (backtalkValue > 0f)
                    {
                        m_points++;
                        m_dialogWindow.UpdatePoints(m_points);
                    }
                    else
                    {
                        m_pointsLost++;
                        m_dialogWindow.UpdatePointsLost(m_pointsLost);
                    }
                    // Sets the bar to the value of the points won, so 3 points at 20 gives 60; the
                    // setter then runs CheckPoints.
                    CurrentValue = m_points * m_valuePerPoint;
                    break;
                case 3:
                    if (backtalkValue > 0f)
                    {
                        m_points++;
                        m_dialogWindow.UpdatePoints(m_points);
                    }
                    else
                    {
                        m_pointsLost++;
                        m_dialogWindow.UpdatePointsLost(m_pointsLost);
                    }
                    CheckPoints(false);
                    break;
                default:
                    // Target is the current value plus the pick's value, clamped to
                    // 0..SucceedValue; 70 + 50 with SucceedValue 100 gives 100. The step stays 0,
                    // holding the bar still, until SetStepAmount sizes it.
                    m_targetValue = Mathf.Max(0f, Mathf.Min(CurrentValue + backtalkValue, SucceedValue));
                    m_dialogWindow.SetBTTarget(backtalkValue);
                    m_stepAmount = 0f;

                    if (backtalkValue < 0f)
                    {
                        m_targetDirection = -1;
                    }
                    else if (backtalkValue > 0f)
                    {
                        m_targetDirection = 1;
                    }
                    else
                    {
                        ResetTarget();
                    }
                    break;
            }

            // If the choice node is not current yet the graph moves to it; otherwise recording the
            // pick on the node is enough.
            if (T_A6E913D1.Instance.m_graphManager.CurrentGraphNode != choiceNode)
            {
                T_A6E913D1.Instance.m_graphManager.SetNextAndExitCurrent(choiceNode);
            }
            else
            {
                choiceNode.m_choiceMade = m_choice;
            }
        }
    }

    public void SetStepAmount(ALRALIA.T_6C80F463 line)
    {
        if (BacktalkRunning)
        {
            switch (Version)
            {
                case 2:
                case 3:
                    // don't use a target
                    break;
                default:
                    // Sizes the step once per target, from the first line with audio, so the bar
                    // reaches the target as that clip ends: 40 to 70 over a 3 s clip gives 10 per
                    // second. A zero-length clip drops the target.
                    if (m_targetDirection != 0 && m_stepAmount == 0f && line.wav != null)
                    {
                        float duration = line.wav.duration;
                        if (duration != 0f)
                        {
                            m_stepAmount = (m_targetValue - CurrentValue) / duration;
                        }
                        else
                        {
                            // we don't have a proper time, so just move in the right direction
                            ResetTarget();
                        }
                    }
                    break;
            }
        }
    }

    public void CheckPoints(bool timedOut)
    {
        // Wins once points reach RequiredPoints, and loses once the points still unplayed can no
        // longer reach it. With 5 possible and 3 required, the third lost point gives 3 + 3 > 5.
        if (m_points >= RequiredPoints)
        {
            BacktalkEnded(true);
        }
        else if (RequiredPoints + m_pointsLost > PointsPossible)
        {
            m_lostOnTime = timedOut;
            BacktalkEnded(false);
        }
    }

    public void BacktalkEnded(bool succeeded)
    {
        // Adds one to the opponent's count, stored as a float in game state with 0 as default, and
        // logs the result with the new count.
        float gsv = T_A6E913D1.Instance.m_gameStateManager.GetFloatValue(Opponent, 0f);
        T_A6E913D1.Instance.m_gameStateManager.SetFloatValue(Opponent, 1f + gsv);

        T_38305457.LogBacktalk(Opponent, (int)(gsv + 1), m_choiceCount, succeeded, (int)m_elapsedMs);


        // update things for the mischief manager when degasing
        T_A6E913D1.Instance.m_gameStateManager.GetCurrentModel().m_backtalkSinceLastBoundary++;


        // total number of backtalks
        float totalBacktalks = T_A6E913D1.Instance.m_gameStateManager.GetFloatValue("i32_Tbacktalk", 0f);
        T_A6E913D1.Instance.m_gameStateManager.SetFloatValue("i32_Tbacktalk", 1f + totalBacktalks);

        // Stops the per-frame updates. If routing is not done below, Update queues the end node
        // later.
        m_ended = true;

        m_dialogWindow.BacktalkEnded(true);

        // set the next node - check if we should be instant backtalk, for example
        if (m_currentBTNode.backtalk.BacktalkEnd != null)
        {
            // The end node gets the result whether or not the routing below runs.
            m_currentBTNode.backtalk.BacktalkEnd.m_succeeded = succeeded;

            // make sure that we actually interrupted backtalk. this may not be the case
            // due to all the switches.
            if (m_choice == null)
            {
                // check for scenario where we're actually in a dialog choice
                // meaning that we started an instant backtalk and then dragged,
                // thus ending it. We'd then exit the dialog and bring the opponent
                // back in.
                if (T_A6E913D1.Instance.m_graphManager.CurrentGraphNode is ALRALIA._14FDF87F1.T_74A043F9)
                {
                    // Leaving a choice node needs an explicit exit; otherwise queuing the next
                    // node is enough.
                    T_A6E913D1.Instance.m_graphManager.SetNextAndExitCurrent(m_currentBTNode.backtalk.BacktalkEnd);
                }
                else
                {
                    T_A6E913D1.Instance.m_graphManager.NextNode = m_currentBTNode.backtalk.BacktalkEnd;
                }
            }
        }
    }

    public void ResetTarget()
    {
        // Returns the bar to draining and clears the window's target marker, which needs
        // m_dialogWindow to be set.
        m_targetDirection = 0;
        m_targetValue = 0f;
        m_stepAmount = 0f;
        m_dialogWindow.SetBTTarget(0f);
    }

    public void ResetChoices()
    {
        // Used when a backtalk starts, when new choices are shown and on a full reset.
        m_choice = null;
        m_choicesVisible.Reset();
        m_pointsTimer.Reset();
        m_canInterrupt = false;
    }

    public void ResetBacktalk()
    {
        Init();

        // Assigns the field directly, so the property setter's StartBacktalk and EndBacktalk calls
        // do not run.
        m_currentBTNode = null;
        ResetChoices();
        m_dialogWindow.ResetWindow();
        m_dialogWindow.m_lastChoice = null;
        m_tutorialWindow.Restart();
        m_ended = false;
        m_canInterrupt = false;
        m_lostOnTime = false;

        switch (Version)
        {
            case 2:
                m_points = 0;
                m_pointsLost = 0;
                CurrentValue = 0f;
                break;
            case 3:
                m_points = 0;
                m_pointsLost = 0;
                CurrentValue = 0f;
                m_pointsTimer.Reset();
                break;
            default:
                ResetTarget();
                CurrentValue = StartValue;
                break;
        }
    }
}
