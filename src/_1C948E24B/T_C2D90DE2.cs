/*
 * When started, runs the base start and then tells the backtalk manager to allow an interrupt.
 * evaluateDuringSkip is overridden to return false, unlike the base default.
 */
using UnityEngine;

namespace _1C948E24B
{
    namespace _19184704F
    {
        ///<summary>
        ///<para>"Allow BT Interrupt"</para>
        ///</summary>
        [AddComponentMenu("")]
        public class T_C2D90DE2 : BRAROTOR.T_5CE5BCCD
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
                base.Started();

                T_A6E913D1.Instance.m_backtalkManager.AllowInterrupt();
            }
        }
    }
}
