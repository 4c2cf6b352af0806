/*
 * Timeline look-at event that stores a body target and an eyes target, optional named sub-targets,
 * per-part weights and two offsets. An editor translate handle can edit those offsets. Selecting
 * the event binds the shared translate manipulator to the body or eyes transform, chosen by the
 * two gizmo flags. Deselecting saves the handle position through a lazily created editor helper
 * and releases the manipulator. The offset setters keep handle and values in step: edits made
 * while the handle is idle move the handle, and dragging with the eye gizmo on carries the eye
 * offset along.
 */
using UnityEngine;
using GALROLIA3;
using BRAROTOR;

namespace ALRALIA
{
    public class T_42CF4D9A : T_7EEB648C
    {
        public const string c_noneSubTarget = "(none)";

        [T_F7663028]
        public T_4B84CB26 target { get; set; }
        public string subTarget { get; set; }

        [T_F7663028]
        public T_4B84CB26 eyesTarget { get; set; }
        public string eyesSubTarget { get; set; }

        public float overallWeight { get; set; }
        public float bodyWeight { get; set; }
        public float headWeight { get; set; }
        public float eyesWeight { get; set; }
        public float clampWeightEyes { get; set; }

        /// <summary>
        /// Both sync rules apply only while selected. When the handle is idle and the value really
        /// changes, for example when it is set from the timeline, the handle moves to the new
        /// value. While the handle is dragged with the eye gizmo on, eyesOffset shifts by the same
        /// delta, so moving offset by (0,1,0) raises eyesOffset by (0,1,0). The delta is read
        /// before m_offset is overwritten, which is why the assignment comes last.
        /// </summary>
        public Vector3 offset
        {
            get { return m_offset; }
            set
            {
                if ( isSelected && offsetGizmo && T_EBF865AC.s_instance.m_translateManipulator.m_dragMode == T_145450CB.DragMode.kIdle && m_offset != value )
                {
                    T_EBF865AC.s_instance.m_translateManipulator.UpdatePositionFromTimelineEvent( value );
                }

                if ( isSelected && eyeOffsetGizmo && ( T_EBF865AC.s_instance.m_translateManipulator.m_dragMode == T_145450CB.DragMode.kDragging ) )
                {
                    eyesOffset += value - m_offset;
                }

                m_offset = value;
            }
        }

        /// <summary>
        /// Pushes the value to the handle only when the handle is idle, the value changed, and the
        /// body offset gizmo is off, so the eye offset never moves a handle bound to the body
        /// offset.
        /// </summary>
        public Vector3 eyesOffset
        {
            get { return m_eyesOffset; }
            set
            {
                if ( isSelected && eyeOffsetGizmo && T_EBF865AC.s_instance.m_translateManipulator.m_dragMode == T_145450CB.DragMode.kIdle && m_eyesOffset != value && !offsetGizmo )
                {
                    T_EBF865AC.s_instance.m_translateManipulator.UpdatePositionFromTimelineEvent( value );
                }
                m_eyesOffset = value;
            }
        }

        /// <summary>
        /// Created on first read from the owner cast to T_FD77464D; for any other owner type the
        /// cast gives null, and that null is what the constructor receives.
        /// </summary>
        public T_73B54575 actorLookAtEventEditor
        {
            set
            {
                m_actorLookAtEventEditor = value;
            }
            get
            {
                if ( m_actorLookAtEventEditor != null )
                {
                    return m_actorLookAtEventEditor;
                }
                else
                {
                    m_actorLookAtEventEditor = new T_73B54575( owner as T_FD77464D );
                    return m_actorLookAtEventEditor;
                }
            }
        }

        /// <summary>
        /// True binds gizmos and false saves and releases the handle; either branch runs even when
        /// the value is unchanged.
        /// </summary>
        public bool isSelected
        {
            get { return m_isSelected; }
            set
            {
                m_isSelected = value;
                if ( m_isSelected )
                {
                    BindGizmosIfNecessary();
                }
                else
                {
                    UnbindGizmos();
                }
            }
        }

        /// <summary>
        /// Rebinds only while selected, so toggling the flag on an unselected event just records
        /// it.
        /// </summary>
        public bool offsetGizmo
        {
            get { return m_offsetGizmo; }
            set
            {
                m_offsetGizmo = value;
                if ( isSelected )
                {
                    BindGizmosIfNecessary();
                }
            }
        }

        public bool eyeOffsetGizmo
        {
            get { return m_eyeOffsetGizmo; }
            set
            {
                m_eyeOffsetGizmo = value;
                if ( isSelected )
                {
                    BindGizmosIfNecessary();
                }
            }
        }

        /// <summary>
        /// Needs an active manipulator host and a spawned target instance, otherwise nothing is
        /// bound. Entities with a look-at component place the handle according to the gizmo flags,
        /// checking the body offset first. Other targets use the body target unless only the eye
        /// gizmo is on.
        /// </summary>
        private void BindGizmosIfNecessary()
        {
            Transform target2 = null;

            if ( T_EBF865AC.s_instance != null && T_EBF865AC.s_instance.isActiveAndEnabled && target != null && target.Instance != null )
            {
                actorLookAtEventEditor.BindTranslateManipulator( T_EBF865AC.s_instance.m_translateManipulator, -1 );

                T_FD77464D owningEntity = target as T_FD77464D;

                if ( owningEntity != null && owningEntity.LookAtComponent != null )
                {
                    if ( offsetGizmo && target != null )
                    {
                        // Only an exact empty string selects the whole target; a null subTarget
                        // goes to the child search instead.
                        if ( subTarget == string.Empty )
                        {
                            T_EBF865AC.s_instance.m_translateManipulator.ManipulateTimelineValue( true, target.Instance.transform );
                            T_EBF865AC.s_instance.m_translateManipulator.transform.position = target.Instance.transform.position + offset;
                        }
                        else
                        {
                            // Sub-targets are searched under the Reference child of the target
                            // instance. The handle position comes from the entity's transform
                            // position at the event start time, not from the live child position.
                            target2 = T_FD77464D.FindDeepChild( target.Instance.transform.FindChild( "Reference" ), subTarget );

                            if ( target2 != null )
                            {
                                T_EBF865AC.s_instance.m_translateManipulator.ManipulateTimelineValue( true, target2 );
                                T_EBF865AC.s_instance.m_translateManipulator.transform.position = owningEntity.GetTransformPositionAtTime( startTime, subTarget ) + offset;
                            }
                            else
                            {
                                T_EBF865AC.s_instance.m_translateManipulator.ManipulateTimelineValue( true, target.Instance.transform );
                                T_EBF865AC.s_instance.m_translateManipulator.transform.position = target.Instance.transform.position + offset;
                            }
                        }
                    }
                    else if ( eyeOffsetGizmo && eyesTarget != null && eyesTarget.Instance != null )
                    {
                        if ( eyesSubTarget == string.Empty )
                        {
                            T_EBF865AC.s_instance.m_translateManipulator.ManipulateTimelineValue( true, eyesTarget.Instance.transform );
                            T_EBF865AC.s_instance.m_translateManipulator.transform.position = eyesTarget.Instance.transform.position + eyesOffset;
                        }
                        else
                        {
                            // Eye sub-targets are searched under the body target's Reference
                            // child, not under the eyes target, and the handle uses the found
                            // child's live position.
                            target2 = T_FD77464D.FindDeepChild( target.Instance.transform.FindChild( "Reference" ), eyesSubTarget );
                            if ( target2 != null )
                            {
                                T_EBF865AC.s_instance.m_translateManipulator.ManipulateTimelineValue( true, target2 );
                                T_EBF865AC.s_instance.m_translateManipulator.transform.position = target2.position + eyesOffset;
                            }
                            else
                            {
                                T_EBF865AC.s_instance.m_translateManipulator.ManipulateTimelineValue( true, eyesTarget.Instance.transform );
                                T_EBF865AC.s_instance.m_translateManipulator.transform.position = eyesTarget.Instance.transform.position + eyesOffset;
                            }
                        }
                    }
                }
                else
                {
                    // Covers the body gizmo and also the case with neither flag set, so a plain
                    // target still gets a handle.
                    if ( offsetGizmo || ( !offsetGizmo && !eyeOffsetGizmo ) )
                    {
                        if ( target != null && target.Instance != null )
                        {
                            T_EBF865AC.s_instance.m_translateManipulator.ManipulateTimelineValue( true, target.Instance.transform );
                            T_EBF865AC.s_instance.m_translateManipulator.transform.position = target.Instance.transform.position + offset;
                        }
                    }
                    else if ( eyeOffsetGizmo && eyesTarget != null )
                    {
                        if ( eyesTarget.Instance != null )
                        {
                            T_EBF865AC.s_instance.m_translateManipulator.ManipulateTimelineValue( true, eyesTarget.Instance.transform );
                            T_EBF865AC.s_instance.m_translateManipulator.transform.position = eyesTarget.Instance.transform.position + eyesOffset;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The handle position is read and saved before ManipulateTimelineValue(false, null)
        /// detaches the handle.
        /// </summary>
        private void UnbindGizmos()
        {
            if ( T_EBF865AC.s_instance != null && T_EBF865AC.s_instance.m_translateManipulator != null )
            {
                actorLookAtEventEditor.SavePosition( T_EBF865AC.s_instance.m_translateManipulator.transform.position );
                T_EBF865AC.s_instance.m_translateManipulator.ManipulateTimelineValue( false, null );
            }
        }

        private Vector3 m_offset = Vector3.zero;
        private Vector3 m_eyesOffset = Vector3.zero;
        private T_73B54575 m_actorLookAtEventEditor;
        private bool m_isSelected;
        private bool m_offsetGizmo;
        private bool m_eyeOffsetGizmo;
    }
}
