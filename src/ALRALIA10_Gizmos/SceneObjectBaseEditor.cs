/*
 * Base editor for placeable scene objects. BoundData caches the bound object as XmlMutableObject.
 * PostCreate and PostLoadLate then instantiate a named gizmo prefab as a child of the object's
 * instance and bind its GizmoClassBase back to this editor. Transform setters write to the scene
 * object and copy the result to the gizmo transform. Changes to "active", "gizmoVisible" or the
 * enabled state re-evaluate whether the gizmo GameObject is shown.
 */
using UnityEngine;
using System;

namespace ALRALIA10_Gizmos
{
	[PxmlProvider(typeof(XmlMutableObject))]
	public class SceneObjectBaseEditor : GizmoEditorBase
	{
		/// <summary>
		/// Holds the index passed to Select while selected, or -1 after deselection.
		/// </summary>
		public int m_selectedComponentIndex;
		
        XmlMutableObject m_boundSceneObject;			// Bound Scene object
		public GameObject m_gizmo;						// selectable Gizmo
        public GizmoClassBase m_boundGizmo;				// GizmoClassBase attached bound scenenObject

		protected override string GizmoGameObjectName { get { return null; } }
		protected override string DebugGameObjectName { get { return null; } }

		#region - OVERRIDES / CTORS -
		
		public SceneObjectBaseEditor()
		{
		}
		
		public virtual void BindTranslateManipulator(TranslateManipulator manipulator, int index) { }

		/// <summary>
		/// Deselecting clears the index to -1 whatever index was passed.
		/// </summary>
		public virtual void Select(int index, bool value)
		{
			if (value) m_selectedComponentIndex = index;
			else m_selectedComponentIndex = -1;
		}

		public XmlMutableObject boundSceneObject
		{
			get { return m_boundSceneObject; }
		}
		
		/// <summary>
		/// The cast yields null for data that is not an XmlMutableObject; members that dereference
		/// m_boundSceneObject then throw.
		/// </summary>
		public override void BoundData(BRAROTOR.EditableDataObject data)
		{
			base.BoundData(data);
			
			this.m_boundSceneObject = data as XmlMutableObject;
		}

		/// <summary>
		/// The setter copies the stored scene-object value back to the gizmo rather than value
		/// itself; localScale does the same, while localRotation copies value.
		/// </summary>
		public Vector3 localPosition
		{
			get { return m_boundSceneObject.localPosition; }
			set
			{
				m_boundSceneObject.localPosition = value;
				if (m_gizmo != null) m_gizmo.transform.localPosition = m_boundSceneObject.localPosition;
			}
		}

		public Vector3 localScale
		{
			get { return m_boundSceneObject.localScale; }
			set
			{
				m_boundSceneObject.localScale = value;
				if (m_gizmo != null) m_gizmo.transform.localScale = m_boundSceneObject.localScale;
			}
		}

		public Quaternion localRotation
		{
			get { return m_boundSceneObject.localRotation; }
			set
			{
				m_boundSceneObject.localRotation = value;
				if (m_gizmo != null) m_gizmo.transform.localRotation = value;
			}
		}

		/// <summary>
		/// Runs the normal routed write, then marks memberName with TempOverrideProperty on the
		/// scene object.
		/// </summary>
		public override void SetAttribute(string memberName, string compoundName, object value, int index)
		{
			base.SetAttribute(memberName, compoundName, value, index);
			m_boundSceneObject.TempOverrideProperty(memberName);
		}

		public override void PropertyChanged(string attributeName)
		{
			base.PropertyChanged(attributeName);
			if (attributeName == "active" || attributeName == "gizmoVisible")
				UpdateEditorGizmoVisibility();
		}
		
		/// <summary>
		/// Destroys only the gizmo GameObject; m_gizmo and m_boundGizmo keep their references
		/// afterwards.
		/// </summary>
		public override void Unload()
		{
			base.Unload();
			if (m_gizmo != null) 
			{
				GameObject.Destroy(m_gizmo);
			}
		}
		
		/// <summary>
		/// Both creation and late load rebuild the gizmo, so new and loaded objects each get one.
		/// </summary>
		public override void PostCreate()
		{
			base.PostCreate();
			ReloadEditorGizmo();
		}
		
		public override void PostLoadLate()
		{
			base.PostLoadLate();
			ReloadEditorGizmo();
		}
		
		#endregion
		
        /// <summary>
        /// Returns early when gizmos are globally off (the default), when the scene object has no
        /// Instance, or when the subclass names no prefab.
        /// </summary>
        protected void ReloadEditorGizmo()
        {
			if ( UseGizmos == false )
				return;
			
			if (boundSceneObject.Instance == null) { return; }
			
			if (String.IsNullOrEmpty(GizmoGameObjectName)) { return; }
			
			// A missing prefab logs an error and leaves both gizmo fields null, so later
			// visibility updates do nothing.
			var gizmoTemplate = GameObjectLibrary.GetGizmoPrefab(GizmoGameObjectName);
			
			if (gizmoTemplate != null && boundSceneObject != null && boundSceneObject.Instance != null)
			{
				// Parenting to the instance's transform makes the gizmo follow the scene object's
				// placement.
				m_gizmo = ObjectUtils.InstantiateAsChild(boundSceneObject.Instance.transform, gizmoTemplate);
				
				// The prefab must carry a GizmoClassBase, because BindToObject is called on it
				// without a null check.
				m_boundGizmo = m_gizmo.GetComponent<GizmoClassBase>();
				m_boundGizmo.BindToObject(this);
				
				UpdateEditorGizmoVisibility();
			}
			else
			{
				Log.ErrorMsg(String.Format("Error in SceneObjectEditor.CreateEditorGizmo - gizmo tag {0} not found in gizmo library", GizmoGameObjectName));
				
				m_boundGizmo = null;
				m_gizmo = null;
			}
        }
		
		/// <summary>
		/// All three flags must be true; for example, an active object with gizmoVisible set but
		/// Enabled false hides its gizmo.
		/// </summary>
		public bool GizmoVisible
		{
			get { return m_boundSceneObject.active && m_boundSceneObject.gizmoVisible && m_boundSceneObject.Enabled; }
		}
		
		/// <summary>
		/// Shows the gizmo exactly when GizmoVisible is true; without a gizmo there is nothing to
		/// do.
		/// </summary>
		protected void UpdateEditorGizmoVisibility()
		{
			if (m_gizmo == null)
				return;
			
			if (!GizmoVisible)
			{
				m_gizmo.SetActive(false);
			}
			else
			{
				m_gizmo.SetActive(true);
			}
		}
		
		/// <summary>
		/// The base class handles the enable change first, so GizmoVisible reads the updated
		/// Enabled flag.
		/// </summary>
		public override void Enable(bool value)
		{
			base.Enable(value);
			UpdateEditorGizmoVisibility();
		}
	}
}
