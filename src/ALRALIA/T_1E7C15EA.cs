/*
 * Defines a pausable node in a tree of children that can be walked as one flat sequence.
 * Subclasses supply Trigger and IsComplete. They may override the update, stop and pause hooks,
 * and the base Pause and Resume only toggle the shared paused flag. LazyTraversal descends
 * depth-first and asks the game state manager which branch of a conditional run to enter, so
 * results reflect game state at enumeration time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BRAROTOR;

namespace ALRALIA
{
    public abstract class T_1E7C15EA : T_BBF8B9E4
    {
        /// <summary>
        /// Backing field for paused. Pause sets it and Resume clears it, and subclasses can read or
        /// write it directly.
        /// </summary>
        protected bool _1947F5E8B = false;

        public abstract bool Trigger();

        public abstract bool IsComplete();

        public virtual bool IncludeInTraversal()
        {
            return true; 
        }

        public virtual bool IncludeChildrenInTraversal(T_311FD922 root) 
        { 
            return true;
        }

        public virtual void OnUpdate(float deltaTime)
        {            
        }

        public bool paused
        {
            get { return _1947F5E8B; }
        }

        public virtual void Pause()
        {
            _1947F5E8B = true;
        }

        public virtual void Resume()
        {
            _1947F5E8B = false;
        }

        /// <summary>
        /// Iterator method, so nothing runs until a caller enumerates it. Order is pre-order: this
        /// node first, then each child's own traversal in child order.
        /// </summary>
        public virtual IEnumerable<T_1E7C15EA> LazyTraversal(T_311FD922 root)
        {
            // The object casts force a reference comparison, so the root itself is never yielded
            // while its descendants still are.
            if (IncludeInTraversal() && (object)this != (object)root)
                yield return this;

            if (IncludeChildrenInTraversal(root) && m_children != null)
            {
                int childIndex = 0;
                while (childIndex < m_children.Count)
                {
                    // A conditional child starts a run that acts like an if/else chain: at most
                    // one member of the run is descended into.
                    if (m_children[childIndex] is T_9C3E8EFE)
                    {
                        int skipaheadIndex = childIndex;
                        bool conditionalSucceeded = false;
                        while (childIndex < m_children.Count) // Process all conditionals.
                        {
                            T_9C3E8EFE conditionalChild = m_children[childIndex] as T_9C3E8EFE;
                            // Once one conditional succeeds, the short-circuit stops later ones in
                            // the run from being evaluated at all.
                            if (conditionalChild != null &&
                                !conditionalSucceeded &&
                                T_A6E913D1.Instance.m_gameStateManager.EvaluateConditional(conditionalChild.conditional))
                            {
                                conditionalSucceeded = true; // Ignore all conditionals after the first succeeded one.
                                T_1E7C15EA child = m_children[childIndex] as T_1E7C15EA;
                                foreach (T_1E7C15EA childResult in child.LazyTraversal(root))
                                    yield return childResult;
                            }
                            // The run ends at a child that is not a conditional, has no condition,
                            // or has no next link. The outer increment then steps past it.
                            if (conditionalChild == null ||
                                conditionalChild.conditional == null ||
                                conditionalChild.conditional.next == null)
                            {
                                break;
                            }
                            else
                            {
                                childIndex = skipaheadIndex;
                                ++skipaheadIndex;
                            }
                        }
                    }
                    else if (m_children[childIndex] is T_1E7C15EA)
                    {
                        T_1E7C15EA child = m_children[childIndex] as T_1E7C15EA;
                        foreach (T_1E7C15EA childResult in child.LazyTraversal(root))
                            yield return childResult;
                    }

                    ++childIndex;
                }
            }
        }

        public virtual void Stop()
        {
        }
    }
}
