/*
 * When started, runs the base start and looks up the window named CustomizationWindow. If that
 * window has the customization type, character data is loaded and then the outfit change is
 * requested.
 */
using UnityEngine;

namespace _1C948E24B
{
    namespace _19184704F
    {
        ///<summary>
        ///<para>"Do Change Outfit"</para>
        ///</summary>
        [AddComponentMenu("")]
        public class T_5E46479F : BRAROTOR.T_5CE5BCCD
        {
            /* class definitions */
            public override void Started()
            {
                base.Started();

                T_9806DB88 customizing = T_E7B3064D.Singleton.GetWindow("CustomizationWindow") as T_9806DB88;
                if (customizing != null)
                {
                    T_A6E913D1.Instance.m_gameDataManager.CharLoad();
                    customizing.DoChangeOutfit();
                }
            }
        }
    }
}
