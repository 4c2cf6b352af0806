/*
 * Hooks behavior setup so that, after the base setup, each behavior child node that names both a
 * behavior and a target installs that behavior on its target actor.
 */
using System.Collections.Generic;
using UnityEngine;
using ALRALIA;

namespace ALRALIA
{
    public class T_216EE4F2 : T_311FD922
    {
        private List<T_BAD3EBB2> m_behaviorNodes = new List<T_BAD3EBB2>();

        protected override void SetupBehaviorComponents()
        {
            base.SetupBehaviorComponents();

            m_behaviorNodes.Clear();
            GetChildrenOfType<T_BAD3EBB2>(m_behaviorNodes);
            for (int i = 0; i < m_behaviorNodes.Count; ++i)
            {
                if (m_behaviorNodes[i].behavior != null && m_behaviorNodes[i].target != null)
                {
                    m_behaviorNodes[i].target.SetupActorBehaviorComponent(m_behaviorNodes[i].behavior, true);
                }
            }
            // Cleared again so the reused list does not keep node references between setups.
            m_behaviorNodes.Clear();
        }
    }
}
