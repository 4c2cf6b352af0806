/*
 * When started, asks the backtalk manager for its next choices, but only while no continuous
 * timeline is set. Otherwise Started does nothing, not even the base start. evaluateDuringSkip
 * returns false.
 */
using UnityEngine;

namespace _1C948E24B
{
    namespace _19184704F
    {
        ///<summary>
        ///<para>"Play Next BT Choices"</para>
        ///</summary>
        [AddComponentMenu("")]
        public class T_7AC75CD5 : BRAROTOR.T_5CE5BCCD
        {
            /* class definitions */
            public override bool evaluateDuringSkip
            {
                get
                {
                    return false;
                }
            }

            public override void Started()
            {
                if (T_14474339.continuousTimeline == null)
                {
                    base.Started();

                    T_A6E913D1.Instance.m_backtalkManager.ShowNextChoices();
                }
            }
        }
    }
}
