/*
 * Directed link from one graph node to another, with integer fromProp and toProp values. Its
 * optional conditional decides whether GetNext may follow it.
 */
using BRAROTOR;

using UnityEngine;

namespace BRAROTOR._165972D5F
{
    public class T_7808CA07 : T_78CE2E9C
    {
        public int                              fromProp { get; set; }
        [T_F7663028]
        public T_F21F6473                       from { get; set; }
        public int                              toProp { get; set; }
        [T_F7663028]
        public T_F21F6473                       to { get; set; }
        public T_D6554573                       conditional { get; set; }

        public override void PostLoadLate()
        {
            base.PostLoadLate();
            // The project is passed on only when a conditional exists; GetNext treats a connection
            // without one as always passable.
            if ( conditional != null )
            {
                conditional.m_owningProject = m_owningProject;
            }
        }
    }
}
