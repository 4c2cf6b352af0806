using UnityEngine;

/*
 * This component manages randomly choosing an active behavior based
 * off of weight. The parent behavior system manages processing each
 * active behavior.
 */
[RequireComponent(typeof(T_37C26D59))]
public class T_C96F59DF : MonoBehaviour
{
    // Small struct to help with weight selection process
    private struct RangePair
    {
        public int min;
        public int max;
    }

    [Tooltip(
        "Amount to subtract from an entry's weight for each use. A value between 0 and 100.")]
    public int m_weightDecay = 0;
    [Tooltip("Should this component start running through its behavior entries automatically when it starts?.")]
    public bool m_updateOnStart = false;

    private T_CAFA8722 m_currentEntry = null; // Current active entry
    public T_CAFA8722 CurrentEntry { get => this.m_currentEntry; }

    public int CurrentEntryIndex { get; private set; }

    public System.Collections.Generic.List<T_CAFA8722> m_behaviorEntries = new System.Collections.Generic.List<T_CAFA8722>(1);

    private bool m_initialized = false;
    // Should we update our active entry this frame?
    protected bool m_clockSet = false;

    // Info related to the currently executing behavior
    private T_CAFA8722.T_4FB68CDE m_currentBehaviorInfo = null;

    // Non-standard condition, allows an external class to control when this behavior ends
    private T_CAFA8722.OnBehaviorEntryFinishedDelegate _externalCallback = null;

    private void Start()
    {
        if (this.m_updateOnStart)
        {
            // Enable can also run from SetProperties, so a component can get Enable called twice
            // in one startup.
            this.Enable();
        }
    }

    /*
     * Allows another class to set a custom callback for when the current behavior ends
     */
    public void SetExternalCallback(T_CAFA8722.OnBehaviorEntryFinishedDelegate callback)
    {
        // A callback is only accepted when none is set. To replace one, pass null first to clear
        // it.
        if (this._externalCallback == null || callback == null)
            this._externalCallback = callback;
    }

    /*
     * Allows mission loading code to set the "global" vs pose specific options for this behavior
     * component. Values here will override any set in the prefab or in editor.
     */
    public void SetProperties
    (
        int weightDecay,
        string name,
        bool updateOnStart
    )
    {
        this.m_weightDecay = weightDecay;
        // This renames the GameObject, since name on a Component forwards to its GameObject.
        this.name = name;
        this.m_updateOnStart = updateOnStart;

        if (this.m_updateOnStart)
        {
            this.Enable();
        }
    }

    /*
     * Makes this behavior active and sets a first entry ready to go
     */
    public T_CAFA8722.T_4FB68CDE Enable(bool reset = false)
    {
        if (this.m_behaviorEntries.Count == 0)
            return null;

        if (!this.m_initialized && !this.InitBehaviorEntries())
        {
            return null;
        }

        // Passing reset as skipActivation means that Enable(true) picks an entry without
        // activating it. In that case OnEntryActivated does the activation later.
        this.SelectNextEntry(reset);

        if (this.m_currentEntry != null)
        {
            this.m_currentBehaviorInfo = this.m_currentEntry.GetActivateInfo();
            this.m_currentBehaviorInfo.Reset(this.OnEntryActivated);
        }

        this.enabled = true;

        // Registration happens even when no entry was selected.
        T_4C22285F.Instance.AddBehavior(this);

        return this.m_currentBehaviorInfo;
    }

    private bool InitBehaviorEntries()
    {
        // Make sure we have good data first
        if (this.m_behaviorEntries.Count == 0)
        {
            Debug.LogError("InitBehaviorEntries(), no behavior entries, behavior not initialized.");
            return false;
        }

        // Entries are initialised against the parent object, so a root-level object cannot start
        // behaviours.
        if (this.gameObject.transform.parent == null)
        {
            Debug.LogError("InitBehaviorEntries(), no parent found for behavior component, behavior not initialized.");
            return false;
        }

        if (this.m_initialized)
            return true;

        // Set up the default duration on behavior entries
        for (int i = 0; i < this.m_behaviorEntries.Count; ++i)
        {
            if (this.m_behaviorEntries[i].Init(transform.parent.gameObject, this.m_weightDecay))
            {
                this.m_behaviorEntries[i].BehaviorEntryFinishedCallback = this.OnBehaviorEntryFinished;
                this.m_behaviorEntries[i].OnEntryNearlyFinished = this.OnBehaviorEntryNearlyFinished;
            }
            else
            {
                return false;
            }
        }

        // Sorts by original weight, highest first. Once all weights are equal, ties fall back to
        // index 0 in FindRangeIndex.
        this.m_behaviorEntries.Sort
        (
            delegate(T_CAFA8722 entry1, T_CAFA8722 entry2)
            {
                return entry2.m_originalWeight.CompareTo(entry1.m_originalWeight);
            }
        );

        this.m_initialized = true;

        return this.m_initialized;
    }

    /*
     * Removes this behavior from the overall pool of active behaviors
     * Also resets the behavior so the next use begins at the start.
     */
    public void Disable()
    {
        this.ClearEntries();

        T_4C22285F.Instance.RemoveBehavior(this);

        this.enabled = false;
    }

    public void OnDestroy()
    {
        T_4C22285F.Instance.RemoveBehavior(this);
    }

    private void ClearEntries()
    {
        this.ResetBehaviors(true);
        this.m_currentEntry = null;
    }

    public void ResetBehaviors(bool disable = false)
    {
        for (int i = 0; i < this.m_behaviorEntries.Count; ++i)
        {
            this.m_behaviorEntries[i].Reset(true);
            if( disable )
                this.m_behaviorEntries[i].enabled = false;
        }
    }

    /*
     * Choose another entry, if we don't pass true to skipActivation then new
     * entry will automatically become active and will govern this object's
     * behavior. Pass true skipActivation whenever we need to select an entry
     * on initialization of this behaviors parent object.
     */
    private T_CAFA8722 SelectNextEntry(bool skipActivation = false, float currentEntryOverage = 0f)
    {
        if (this.m_behaviorEntries.Count == 0)
        {
            Debug.LogWarning("No behavior entries defined in behavior component.");
            return null;
        }
        this.CurrentEntryIndex  = this.ChooseWeightedEntry();
        this.m_currentEntry = this.m_behaviorEntries[this.CurrentEntryIndex];

        if (!skipActivation && this.m_currentEntry != null)
        {
            this.m_currentEntry.Activate(false, currentEntryOverage);
            this.m_currentEntry.enabled = true;
        }

        return this.m_currentEntry;
    }

    /*
     * After we select a new entry, call its activate method
     */
    private void OnEntryActivated()
    {
        if( this.m_currentEntry != null)
        {
            this.m_currentEntry.Activate(true);
            this.m_currentEntry.enabled = true;
        }
    }

    /*
     * This method returns a randomly chosen behavior entries based off of its
     * current weight. NOTE: To disable this entirely simply set the weight to 0
     * for the entry to only be chosen if all other weights are also 0.
     * Driven by this discussion:
     * http://stackoverflow.com/questions/2892193/pick-a-random-value-from-weighted-list-of-integers*/
    private int ChooseWeightedEntry()
    {
        // First we translate the weights into a set of ranges

        RangePair[] ranges = this.GenerateRanges();

        int val = UnityEngine.Random.Range(0, ranges[ranges.Length - 1].max);

        // Now use the ranges to determine which item we're going
        // to return
        int key = this.FindRangeIndex(val, ranges);

        return key;
    }

    private int FindRangeIndex(int bvalue, RangePair[] bRanges)
    {
        for (int i = 0; i < bRanges.Length; i++)
        {
            // Each range is [min, max), a span of w values: weights 5 and 3 give [0,5) and [5,8).
            if (bRanges[i].max > bRanges[i].min && bvalue >= bRanges[i].min && bvalue < bRanges[i].max)
            {
                return i;
            }
        }

        // Zero-weight entries have min == max and are skipped. If nothing matches, index 0 is
        // used.
        return 0;
    }

    private RangePair[] GenerateRanges()
    {
        bool canWeight = false;

        RangePair[] ranges = new RangePair[this.m_behaviorEntries.Count];

        int count = 0;
        for (int i = 0; i < this.m_behaviorEntries.Count; i++)
        {
            ranges[i].min = count;
            // Each range starts at the previous max, which its half-open end leaves free.
            ranges[i].max = ranges[i].min + this.m_behaviorEntries[i].GetCurrentWeight();
            count = ranges[i].max;
            
            if (ranges[i].max > ranges[i].min)
            {
                canWeight = true;
            }
        }

        if (!canWeight)
        {
            // Reset and try again - no behavior should be un-selectable
            this.ResetBehaviors();
        }

        return ranges;
    }

    public void UpdateTime
    (
        float dt
    )
    {
        if (this.m_currentEntry != null && !this.m_clockSet) // It is valid and we are not catching up on time because of a lengthy frame
        {
            // m_clockSet is cleared in LateUpdate, so only the first UpdateTime call per frame
            // advances the entry.
            this.m_clockSet = true; // Only update the current entry once per frame so need this condition

            this.m_currentEntry.UpdateEntry(dt);

            // The entry's timer only increases from the overage, so this is reached only when the
            // overage was negative.
            if (this.m_currentEntry.timer < 0f) // The duration of the current entry has expired so clean up
            {
                this.Disable();
            }
        }
    }

    private void LateUpdate()
    {
        this.m_clockSet = false; // We can now allow an update the next frame

        if (this.m_currentEntry)
        {
            this.m_currentEntry.MyLateUpdate();
        }
    }

    /*
     * Updates the look at position every frame - for optimization purposes only when the current
     * behavior hasn't finished and there is a call back for this behavior entry.
     */
    public void UpdateLookAts()
    {
        if (this.m_currentBehaviorInfo != null &&
            this.m_currentBehaviorInfo.m_UpdateLookAtCallback != null)
        {
            this.m_currentBehaviorInfo.m_UpdateLookAtCallback(this.m_currentBehaviorInfo.m_lookAtEvent);
        }
    }

    //
    // Callback functions
    //

    private void OnBehaviorEntryFinished(T_CAFA8722 finishedEntry, float remaining)
    {
        // If external control anything for dealing with this behavior ending, and an event
        // was passed to start this behavior entry, send this through to the callback
        if (this._externalCallback != null)
        {
            this._externalCallback(finishedEntry, remaining);
        }
        // The overrun past the finished entry's duration is carried into the next entry's starting
        // timer.
        this.SelectNextEntry(false, remaining);
    }

    private void OnBehaviorEntryNearlyFinished(bool pretend)
    {
        if (pretend)
            this.SelectNextEntry();
    }

    public bool HasActiveBehaviorEntry()
    {
        return this.m_currentEntry != null;
    }
}
