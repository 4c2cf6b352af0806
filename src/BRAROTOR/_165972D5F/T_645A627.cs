/*
 * Graph of nodes and connections with marked entry and exit nodes. PostLoad runs the base first,
 * then each node, then each connection, all with the same parent. PostLoadLate hands the graph's
 * m_owningProject down to every node and connection before calling their own late step. Each
 * node's PostLoad reads this graph's connections list, so that list must already be filled when it
 * runs.
 */
using System.Collections.Generic;

using BRAROTOR;

using UnityEngine;

namespace BRAROTOR._165972D5F
{
    public class T_645A627 : T_C03E2C0
    {
        [T_F7663028]
        public T_F21F6473                       graphEntry { get; set; }
        [T_F7663028]
        public T_F21F6473 graphExit { get; set; }
        public List<T_F21F6473>                 graphNodes { get; set; }
        public List<T_7808CA07>                 connections { get; set; }

        public override void PostLoad( Transform parent )
        {
            base.PostLoad( parent );

            for ( int i = 0; i < graphNodes.Count; i++ )
            {
                graphNodes[i].PostLoad( parent );
            }

            for ( int i = 0; i < connections.Count; i++ )
            {
                connections[i].PostLoad( parent );
            }
        }

        public override void PostLoadLate()
        {
            base.PostLoadLate();

            for ( int i = 0; i < graphNodes.Count; i++ )
            {
                // The project is copied before the child's PostLoadLate, so that step can use it;
                // a connection passes it on to its conditional.
                graphNodes[i].m_owningProject = m_owningProject;
                graphNodes[i].PostLoadLate();
            }

            for ( int i = 0; i < connections.Count; i++ )
            {
                connections[i].m_owningProject = m_owningProject;
                connections[i].PostLoadLate();
            }
        }
    }
}
