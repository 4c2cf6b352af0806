/*
 * When started, runs the base start. If the window named CustomizationWindow has the customization
 * type, it is told to unhide its UI; otherwise nothing further happens.
 */
using UnityEngine;

namespace _1C948E24B
{
    namespace _19184704F
    {
        ///<summary>
        ///<para>"Unhide Customization UI"</para>
        ///</summary>
        [AddComponentMenu("")]
        public class T_D99F44CE : BRAROTOR.T_5CE5BCCD
        {
            /* class definitions */
            public override void Started()
            {
                base.Started();

                T_9806DB88 customizing = T_E7B3064D.Singleton.GetWindow("CustomizationWindow") as T_9806DB88;
                if (customizing != null)
                {
                    customizing.UnhideUI();
                }
            }
        }
    }
}
