/*
 * Holds a tutorial step in the Step property. When started, it runs the base start and then passes
 * that step to the main UI's ShowBTTutorialStep. evaluateDuringSkip is overridden to return false.
 */
using UnityEngine;

namespace _1C948E24B
{
    namespace _19184704F
    {
        ///<summary>
        ///<para>"BT Tutorial"</para>
        ///</summary>
        [AddComponentMenu("")]
        public class T_76410BF8 : BRAROTOR.T_5CE5BCCD
        {
            /* class variables */
            public eBTTutorialStep Step
            {
                get;
                set;
            }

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

                T_A6E913D1.Instance.m_dawnUI.ShowBTTutorialStep(Step);
            }
        }
    }
}
