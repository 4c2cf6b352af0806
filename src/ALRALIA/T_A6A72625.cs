using BRAROTOR;
using System.Collections.Generic;
using UnityEngine;

namespace ALRALIA
{
    public class T_A6A72625 : T_F53DDC15
    {
        /// <summary>
        /// Mirrors the choice-type children in m_children, with no duplicates; added children are
        /// appended, so order can differ from the child index.
        /// </summary>
        public List<T_5B75ACD9> m_choices = new List<T_5B75ACD9>();

        // Is Major Choice
        public bool isMajorChoice { get; set; }

        public bool autoComplete { get; set; }

        #region Saving/Loading

        [T_F7663028]
        public _14FDF87F1.T_F45060BF fallbackGraphObject { get; set; }

        #endregion

        public override void PostLoad(Transform parent)
        {
            // Base load runs first so m_children is filled before scanning it.
            base.PostLoad(parent);

            // Populate choice list
            for(int i = 0; i < m_children.Count; i++)
            {
                if(m_children[i] is T_5B75ACD9)
                {
                    var child = m_children[i] as T_5B75ACD9;

                    // Guard keeps entries unique if PostLoad runs more than once or the list was
                    // already saved populated.
                    if(!m_choices.Contains(child))
                    {
                        m_choices.Add(child);
                    }
                }
            }
        }

        // Override AddChild so that it adds any choice node children to the list at appending
        public override void AddChild(T_C03E2C0 node, int index = -1)
        {
            // Base insert happens first; the choice is appended here whatever index was requested.
            base.AddChild(node, index);

            if(node is T_5B75ACD9 && !m_choices.Contains(node as T_5B75ACD9))
            {
                m_choices.Add(node as T_5B75ACD9);
            }
        }

        // Override Remove Child so that it removes any choices nodes from the list at the correct time.
        public override void RemoveChild(T_C03E2C0 node)
        {
            base.RemoveChild(node);

            if(node is T_5B75ACD9)
            {
                T_5B75ACD9 tmpChoiceNode = node as T_5B75ACD9;

                // Only removes when present, so removing a choice not tracked here is a no-op.
                if(m_choices.Contains(tmpChoiceNode))
                {
                    m_choices.Remove(tmpChoiceNode);
                }
            }
        }
    }
}
