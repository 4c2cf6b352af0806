using UnityEngine;

/*
 * The base class for all behaviors. I firmly believe every behavior should derive from this class.
 */
[System.Serializable]
public abstract class T_CAFA8722 : MonoBehaviour
{
    [HideInInspector] [Tooltip(
        "Amount to subtract from weight for each time this entry is played. This is in addition to any decay set in the behavior component.")]
    public int m_weightDecay;

    [HideInInspector] [Tooltip(
        "How many seconds before m_duration time where this entry is to be considered 'nearly complete'. Useful for animation blending.")]
    public float m_nearlyFinishedOffset;
    
    private int m_numTimesPlayed = 0;

    // The current amount of time this entry as run into playing
    private float m_currentTimer = 0f;
    public float timer { get => this.m_currentTimer; }

    // The timer deciding when an entry is considered to be 'nearly finished'
    private float m_nearlyFinishedTimer = 0f;

    public delegate void OnBehaviorEntryFinishedDelegate(T_CAFA8722 finishedEntry, float remaining);

    public OnBehaviorEntryFinishedDelegate BehaviorEntryFinishedCallback;

    public delegate void OnBehaviorEntryNearlyFinishedDelegate(bool seed);

    public OnBehaviorEntryNearlyFinishedDelegate OnEntryNearlyFinished;

    public abstract T_4FB68CDE GetActivateInfo();

    // Weight used to determine how likely to select this entry, [0 .. 100].
    [HideInInspector] [Tooltip("Value between 0 and 100, higher weights will increase the likelihood this entry will be used.")]
    public int m_originalWeight = 5;
    
    // The total amount of time we want this behavior to play for if specified
    [HideInInspector] [Tooltip("Amount of time for this entry to be active, -1 means it's active until stopped manually.")]
    public float m_duration = -1f;

    // The generic method for initialization in this clas - will be overridden by child classes
    public virtual bool Init(GameObject newParent, int weightDecay)
    {
        // Ensure good weight
        this.m_originalWeight = Mathf.Clamp(this.m_originalWeight, 0, 100);

        // Despite the tooltip, the component value replaces this field rather than adding to it.
        this.m_weightDecay = weightDecay; // Modify our weight by the setting for the behavior component

        return true;
    }

    private void Awake()
    {
        // Hide the inspector in the game, need to do this or any changes
        // made in the inspector become part of the prefab -
        // very bad
        this.hideFlags = HideFlags.HideInInspector;
    }
    
    // Called when a behavior entry becomes active which can only otherwise happen
    // by being selected in the parent behavior component
    public virtual void Activate(bool reset, float overage = 0f)
    {
        this.m_numTimesPlayed++;
        // Starting at the previous entry's overrun keeps total timing continuous across entry
        // switches.
        this.m_currentTimer = overage;
        this.m_nearlyFinishedTimer = this.m_nearlyFinishedOffset;

        this.enabled = true;
    }

    public virtual void UpdateEntry(float dt)
    {
        // A duration of exactly -1 means unlimited, so the timer never advances and the entry
        // never completes.
        if (this.m_duration == -1f)
        {
            return;
        }
        
        this.m_currentTimer += dt;
    }

    public virtual void MyLateUpdate()
    {
        if (this.m_duration > -1f)
        {
            // The nearly-finished event fires once, because the timer is zeroed. It fires only
            // when the offset is positive.
            if (this.m_nearlyFinishedTimer > 0f && this.m_currentTimer > (this.m_duration - this.m_nearlyFinishedTimer))
            {
                this.m_nearlyFinishedTimer = 0f;
                this.EntryNearlyFinished();
            }
            else if (this.m_currentTimer > this.m_duration)
            {
                this.EntryComplete(this.m_currentTimer - this.m_duration);
            }
        }
    }

    public void EntryComplete(float extra)
    {
        // Reset is called without force, so the play count is kept and the decay persists.
        this.Reset(false);
        if (this.BehaviorEntryFinishedCallback != null)
        {
            this.BehaviorEntryFinishedCallback(this, extra);
        }
    }

    public virtual void EntryNearlyFinished()
    {
        if (this.OnEntryNearlyFinished != null)
        {
            // The selector reacts only to true, so this base call never triggers a new selection.
            this.OnEntryNearlyFinished(false);
        }
    }

    // We don't immediately disable our GameObject in case we want to play an exit animation,
    // instead for the time being we set our enabled field to false
    public virtual void Reset(bool force)
    {
        if (force)
        {
            this.m_numTimesPlayed = 0;
        }

        this.enabled = false;
    }

    public int GetCurrentWeight()
    {
        // With weight 10, decay 3 and 4 plays the result is max(10-12, 0) = 0, which makes the
        // entry unselectable until a forced reset.
        return Mathf.Max(this.m_originalWeight - (this.m_weightDecay * this.m_numTimesPlayed), 0);
    }

    public virtual string GetName()
    {
        return "DefaultBehaviorName";
    }

    public abstract class T_4FB68CDE
    {
        public delegate void OnActivate();
        
        private OnActivate m_onActivateCallback;
        
        public delegate void UpdateLookAt(ALRALIA.T_42CF4D9A lookAtEvent);
	    public UpdateLookAt m_UpdateLookAtCallback;
	    public ALRALIA.T_42CF4D9A m_lookAtEvent;

        public virtual void Activate()
        {
            if (this.m_onActivateCallback != null)
                this.m_onActivateCallback();
        }

        public virtual void Reset(OnActivate onActivate)
        {
            // This replaces the activation callback and clears the look-at event on every reuse of
            // the info object.
            this.m_onActivateCallback = onActivate;
            this.m_lookAtEvent = null;
        }
    }
}
