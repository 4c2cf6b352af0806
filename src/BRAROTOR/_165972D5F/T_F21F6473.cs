/*
 * Abstract node of a traversal graph. PostLoad gathers, from the containing graph's connection
 * list, the connections ending at and starting from this node. GetNext picks the first outgoing
 * connection whose conditional is absent or passes in the game state manager. GetPrevious prefers
 * the node recorded by the last Enter. Enter switches the mode object on and Exit switches it off,
 * each around a subclass hook.
 */
using System.Collections.Generic;

using BRAROTOR;

using ALRALIA._14FDF87F1;

using GALROLIA3;

using UnityEngine;

namespace BRAROTOR._165972D5F
{
    public abstract class T_F21F6473 : T_78CE2E9C
    {
        [T_F7663028]
        public T_645A627                        containingGraph { get; set; }
        [T_F7663028]
        public T_F53DDC15                       modeObject { get; set; }
        public List<T_7808CA07>                 inputConnections { get; set; }
        public List<T_7808CA07>                 outputConnections { get; set; }

        /// <summary>
        /// Set by Enter and checked first by GetPrevious, so stepping back follows the route
        /// actually taken rather than the first input connection.
        /// </summary>
        private T_F21F6473                      m_previousNode; // this is to support revisiting the same node in different connections..

        public abstract bool ShouldExit();
        protected abstract void _191A4D8E6();

        public override void PostLoad( Transform parent )
        {
            base.PostLoad( parent );
            // The lists are rebuilt on every PostLoad, so a repeat load does not duplicate
            // entries. A connection from a node to itself lands in both lists.
            inputConnections = new List<T_7808CA07>();
            outputConnections = new List<T_7808CA07>();

            if (( containingGraph != null ) && ( containingGraph.connections != null ))
            {
                for ( int i = 0; i < containingGraph.connections.Count; i++ )
                {
                    if ( containingGraph.connections[i].to == this )
                    {
                        inputConnections.Add( containingGraph.connections[i] );
                    }

                    if ( containingGraph.connections[i].from == this )
                    {
                        outputConnections.Add( containingGraph.connections[i] );
                    }
                }
            }
        }

        public virtual bool SkipNode()
        {
            return false;
        }

        public virtual void OnNodeSkipped()
        {
            // base class has no implementation
        }

        /// <summary>
        /// Records the caller as the node to return to, enables the mode object, and returns the
        /// subclass's OnEnter verdict.
        /// </summary>
        public bool Enter( T_F21F6473 previous)
        {
            m_previousNode = previous;
            if ( modeObject != null )
            {
                modeObject.Enable( true, null );
            }

            return OnEnter();
        }

        /// <summary> If it returns false, do not continue traversing the graph...
        /// </summary>
        protected virtual bool OnEnter()
        {
            return true;
        }

        /// <summary>
        /// The mode object is disabled before the subclass exit hook runs.
        /// </summary>
        public void Exit()
        {
            if ( modeObject != null )
            {
                modeObject.Enable( false, null );
            }

            _191A4D8E6();
        }

        /// <summary>
        /// Example: with outputs A (conditional false), B (no conditional) and C, the result is B,
        /// and C is never checked.
        /// </summary>
        public virtual T_F21F6473 GetNext( bool consumeConditional )
        {
            if ( outputConnections != null && outputConnections.Count > 0 )
            {
                for ( int i = 0; i < outputConnections.Count; i++ )
                {
                    T_7808CA07 path = outputConnections[i];
                    if ( path != null && path.to != null )
                    {
                        if ( path.conditional == null
                            || T_A6E913D1.Instance.m_gameStateManager.EvaluateConditional( path.conditional ) )
                        {
                            // Consumption happens only for the connection actually chosen, and
                            // only when the caller asks for it.
                            if ( consumeConditional )
                            {
                                T_A6E913D1.Instance.m_gameStateManager.ConsumeConditional( path.conditional );
                            }

                            return path.to;
                        }
                    }
                }

                // When no conditional passes, an error is logged and the last connection's target
                // is returned anyway; that target may be null.
                T_EF48DC26.ErrorMsg( "Error in Graph Traversal: no valid exits for current game state leaveing graph node: " + nodeName + ", mode object: " + ( modeObject != null ? modeObject.nodeName : "null" ) );
                return outputConnections[outputConnections.Count - 1].to;
            }
            // Nodes of type T_2EBFC594 may have no exits without an error; every node with no
            // exits returns null.
            if ( !( this is T_2EBFC594 ) )
            {
                T_EF48DC26.ErrorMsg( "Error in Graph Traversal: no exits for current graph node: " + nodeName + ", mode object: " + ( modeObject != null ? modeObject.nodeName : "null" ) );
            }
            return null;
        }

        /// <summary>
        /// Without a recorded previous node, the first input connection with a non-null source is
        /// used.
        /// </summary>
        public virtual T_F21F6473 GetPrevious()
        {
            if ( m_previousNode != null )
            {
                return m_previousNode;
            }

            if ( inputConnections != null && inputConnections.Count > 0 )
            {
                for ( int i = 0; i < inputConnections.Count; i++ )
                {
                    T_7808CA07 path = inputConnections[i];
                    if ( path != null && path.from != null )
                    {
                        return path.from;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// These methods edit only this node's own list; the graph's connections and the node at
        /// the other end stay unchanged.
        /// </summary>
        public virtual void AddInputConnection( T_7808CA07 connection )
        {
            inputConnections.Add( connection );
        }

        public virtual void AddOutputConnection( T_7808CA07 connection )
        {
            outputConnections.Add( connection );
        }

        public virtual void RemoveInputConnection( T_7808CA07 connection )
        {
            inputConnections.Remove( connection );
        }

        public virtual void RemoveOutputConnection( T_7808CA07 connection )
        {
            outputConnections.Remove( connection );
        }

        public virtual void Update()
        {
        }
    }
}
