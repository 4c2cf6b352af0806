/*
 * Timeline event that writes a float, colour or int into a public field of a component, finding
 * both by name through reflection. The component is looked up on the owner block's spawned
 * instance. For a sequence-level owner it is looked up on the main camera of the first camera cut
 * in the enclosing scene sequence. Setting the script type, property name or property type
 * re-resolves the target through RefreshField, and setting a value pushes it through ApplyValue,
 * scaled by crossFade. PostLoadLate subscribes to instance changes so a respawned instance
 * triggers a fresh lookup, and Unload removes that subscription.
 */
using System;
using System.Collections.Generic;

using System.Reflection;

using UnityEngine;
using BRAROTOR;
using GALROLIA3;

namespace ALRALIA
{
    public class T_49982C9 : T_7EEB648C
    {
        public string ScriptType
        {
            set
            {
                m_scriptType = value;
                RefreshField();

            }
            get
            {
                return m_scriptType;
            }
        }

        /// <summary>
        /// Clearing m_field when the name changes or is empty forces RefreshField to look the field
        /// up again.
        /// </summary>
        public string PropertyName
        {
            set
            {
                if ( m_propertyName != value || string.IsNullOrEmpty( value ) )
                {
                    m_field = null;
                }
                m_propertyName = value;
                RefreshField();
            }
            get
            {
                return m_propertyName;
            }
        }

        public ePropertyType PropertyType
        {
            set
            {
                m_propertyType = value;
                RefreshField();
            }
            get
            {
                return m_propertyType;
            }
        }

        public float FloatValue
        {
            set
            {
                m_floatValue = value;
                ApplyValue();
            }
            get
            {
                return m_floatValue;
            }
        }

        public Color32 ColorValue
        {
            set
            {
                m_colorValue = value;
                ApplyValue();
            }
            get
            {
                return m_colorValue;
            }
        }

        public int IntValue
        {
            set
            {
                m_intValue = value;
                ApplyValue();
            }
            get
            {
                return m_intValue;
            }
        }

        /// <summary>
        /// Resolves the field before subscribing, then hooks instance changes so a replaced
        /// instance is picked up; Unload has to run to remove the handler again.
        /// </summary>
        public override void PostLoadLate()
        {
            RefreshField();
            m_ownerBlock = owner as BRAROTOR.T_4B84CB26;
            if ( m_ownerBlock != null )
            {
                m_ownerBlock.InstanceChangedEvent += ( InstanceChangedHandler );
            }

            base.PostLoadLate();
        }

        public override void Unload()
        {
            if ( m_ownerBlock != null )
            {
                m_ownerBlock.InstanceChangedEvent -= ( InstanceChangedHandler );
                m_ownerBlock = null;
            }
            base.Unload();
        }

        private void Dispose()
        {
            if ( m_ownerBlock != null )
            {
                m_ownerBlock.InstanceChangedEvent -= ( InstanceChangedHandler );
                m_ownerBlock = null;
            }
        }

        /// <summary>
        /// Marks the cached component stale, so RefreshField calls FindComponent even if the old
        /// component's type name still matches.
        /// </summary>
        private void InstanceChangedHandler()
        {
            m_instanceDirty = true;
            RefreshField();
        }

        /// <summary>
        /// Does nothing until both component and field are resolved. Floats are multiplied by
        /// crossFade. Colours keep their RGB and lerp alpha from 0 toward the stored alpha, so
        /// alpha 255 at crossFade 0.5 gives 0.5. Ints are written unscaled. Reflection errors, such
        /// as a field of another type, are logged rather than thrown.
        /// </summary>
        private void ApplyValue()
        {
            if ( m_component != null && m_field != null )
            {
                switch ( PropertyType )
                {
                    case ePropertyType.kFloat:
                        try
                        {
                            m_field.SetValue( m_component, FloatValue * crossFade );
                        }
                        catch ( Exception e )
                        {
                            T_EF48DC26.ErrorMsg( "Error setting float from Script Property Event." );
                            T_EF48DC26.ErrorMsg( e.Message );
                            T_EF48DC26.ErrorMsg( e.StackTrace );
                        }
                        break;

                    case ePropertyType.kColor:
                        try
                        {
                            Color nc = ( Color ) ColorValue;
                            nc.a = Mathf.Lerp( 0.0f, ( ( float ) ColorValue.a / 255.0f ), crossFade );
                            m_field.SetValue( m_component, nc );
                        }
                        catch ( Exception e )
                        {
                            T_EF48DC26.ErrorMsg( "Error setting color from Script Property Event." );
                            T_EF48DC26.ErrorMsg( e.Message );
                            T_EF48DC26.ErrorMsg( e.StackTrace );
                        }

                        break;

                    case ePropertyType.kInt:
                        try
                        {
                            m_field.SetValue( m_component, IntValue );
                        }
                        catch ( Exception e )
                        {
                            T_EF48DC26.ErrorMsg( "Error setting int from Script Property Event." );
                            T_EF48DC26.ErrorMsg( e.Message );
                            T_EF48DC26.ErrorMsg( e.StackTrace );
                        }
                        break;
                }
            }
        }

        private void RefreshField()
        {
            // Looks the component up again when none is cached, when the cached one's type name
            // matches neither ScriptType nor its scrambled form, or after an instance change.
            if ( m_component == null || ( ( !( m_component.GetType().Name.Equals( ScriptType ) ) ) && ( !( m_component.GetType().Name.Equals( T_EEDA808A.ScrambleClassname( ScriptType ) ) ) ) )
                || m_instanceDirty )
            {
                FindComponent();
            }

            if ( m_component != null && !string.IsNullOrEmpty( PropertyName ) )
            {
                // GetField(string) finds public fields only, trying the plain name before the
                // scrambled one. A newly resolved field gets the current value at once. A field
                // found under the scrambled name never has a Name equal to PropertyName, so every
                // later refresh repeats the lookup and re-applies the value.
                if ( m_field == null || m_field.Name != PropertyName )
                {
                    m_field = m_component.GetType().GetField( PropertyName );

                    if ( m_field == null )
                    {
                        m_field = m_component.GetType().GetField( T_EEDA808A.ScrambleGenericName( PropertyName ) );
                    }

                    ApplyValue();
                }
            }
        }

        /// <summary>
        /// Branch order matters: an owner of type T_35BF8C49 is handled through the camera path
        /// before the block check is reached.
        /// </summary>
        private void FindComponent()
        {
            if ( owner is T_35BF8C49 )
            {
                T_58A5E6E2 sceneSeq = owner.GetAncestorOfType<T_58A5E6E2>();
                if ( sceneSeq != null )
                {
                    // The reusable list is cleared before and after the search, so no camera-cut
                    // references linger between calls.
                    m_cameraCuts.Clear();
                    sceneSeq.GetChildrenOfType<T_23E75CD1>( m_cameraCuts );
                    if ( m_cameraCuts != null && m_cameraCuts.Count > 0 )
                    {
                        T_23E75CD1 cameraCut = m_cameraCuts[0];
                        if ( cameraCut != null )
                        {
                            // With no camera yet, subscribes so InstanceChangedHandler reruns the
                            // lookup once a camera is set. Removing first prevents a second
                            // subscription on repeated calls. m_instanceDirty stays set in this
                            // case.
                            if ( cameraCut.LocationMainCamera == null )
                            {
                                // unset the camera
                                cameraCut.LocationCameraChangedEvent -= InstanceChangedHandler;
                                cameraCut.LocationCameraChangedEvent += InstanceChangedHandler;
                            }
                            else
                            {
                                Camera cam = cameraCut.LocationMainCamera;

                                if ( cam != null )
                                {
                                    // store it
                                    m_component = cam.GetComponent( ScriptType );
                                    // Falls back to the scrambled class name when the plain type
                                    // name finds nothing.
                                    if ( m_component == null )
                                    {
                                        m_component = cam.GetComponent( T_EEDA808A.ScrambleClassname( ScriptType ) );
                                    }

                                    m_instanceDirty = false;
                                }
                            }
                        }
                    }
                    m_cameraCuts.Clear();
                }
            }
            else if ( owner is T_4B84CB26 )
            {
                T_4B84CB26 thisBlock = owner as T_4B84CB26;
                if ( thisBlock.Instance != null )
                {
                    m_component = thisBlock.Instance.GetComponent( ScriptType );
                    if ( m_component == null )
                    {
                        m_component = thisBlock.Instance.GetComponent( T_EEDA808A.ScrambleClassname( ScriptType ) );
                    }
                }
                // Cleared even when no instance exists; a null component still makes the next
                // RefreshField search again.
                m_instanceDirty = false;
            }
        }

        public enum ePropertyType { kFloat, kColor, kInt }

        private FieldInfo m_field;
        private Component m_component;
        private T_4B84CB26 m_ownerBlock;
        private bool m_instanceDirty;
        private string m_scriptType;
        private string m_propertyName;
        private ePropertyType m_propertyType;
        private float m_floatValue;
        private Color32 m_colorValue;
        private int m_intValue;
        private List<T_23E75CD1> m_cameraCuts = new List<T_23E75CD1>();
    }
}
