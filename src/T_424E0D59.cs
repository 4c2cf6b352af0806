/*
 * Behaviour event that starts or ends a scene sequence's timeline when triggered and reports
 * itself complete at once.
 */
using ALRALIA;
using BRAROTOR;

public class T_424E0D59 : T_1E7C15EA
{
    public T_424E0D59()
    {
        Type = T_12848B04.BehaviorSeqEventType.PlayLoop;
    }

    [T_F7663028]
    public T_58A5E6E2 sequence { get; set; }

    public T_12848B04.BehaviorSeqEventType Type { get; set; }

    /// <summary>
    /// Play and PlayLoop start from sequenceStartTime, looping only for PlayLoop. Any other type,
    /// or a null sequence, ends the timeline instead, immediately only for StopNow.
    /// </summary>
    public override bool Trigger()
    {
        if ( sequence != null && ( Type == T_12848B04.BehaviorSeqEventType.Play || Type == T_12848B04.BehaviorSeqEventType.PlayLoop ) )
        {
            T_14474339.StartTimelineFor( sequence, sequence.sequenceStartTime, Type == T_12848B04.BehaviorSeqEventType.PlayLoop, false, false );
        }
        else
        {
            T_14474339.EndTimelineFor( sequence, Type == T_12848B04.BehaviorSeqEventType.StopNow );
        }
        return true;
    }

    public override bool IsComplete()
    {
        return true;
    }
}
