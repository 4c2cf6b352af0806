/*
 * Scene project that owns scene objects and tracks, through a static field, the one project that
 * is active. Loading post-loads each timeline's events, leaves every scene object disabled,
 * registers T_23E75CD1 objects with T_49B4EEC9 and defaults the localization sheet.
 * SetActiveProject then turns off the level's other scene projects and enables this one, keeping
 * all timelines but the chosen mode off. Unload clears the active state and any baked animation
 * data.
 */
using BRAROTOR;
using AnimationBaking;
using System;
using System.Collections.Generic;
using System.IO;
using BRAROTOR._165972D5F;

namespace ALRALIA
{
	public class T_8BE82202 : BRAROTOR.T_1C4E8E29
	{
		private bool m_isActiveProject;
		private static T_8BE82202 s_activeProject;

        public IBakedAnimDataProvider m_bakedAnimDataProvider;

        /// <summary>
        /// The assets loaded while this scene project was read; released when it is unloaded.
        /// </summary>
        public List<BRAROTOR.T_1FCDEA54> m_referencedAssets;

        /// <summary>
        /// The other projects this scene project refers to; a level loads them with it.
        /// </summary>
        public List<BRAROTOR.T_372799F9<BRAROTOR.T_1C4E8E29>> m_referencedProjectObjects = new List<BRAROTOR.T_372799F9<BRAROTOR.T_1C4E8E29>>();

		public List<BRAROTOR.T_4B84CB26> m_sceneObjTempList = new List<BRAROTOR.T_4B84CB26>();
        
		private BRAROTOR._165972D5F.T_645A627 m_sceneGraph;	// only used for scene project, used to cache scene graph
		private List<BRAROTOR._165972D5F.T_645A627> m_sceneGraphSearchList = new List<BRAROTOR._165972D5F.T_645A627>();	// only used for scene project, to help search for scene graph node

        /// <summary>
        /// Setting true makes this the static active project, replacing any other. Setting false
        /// clears the static only while it still points here, so deactivating a stale project
        /// leaves the current one in place.
        /// </summary>
        [BRAROTOR.PropertyTagC] 
        public bool IsActiveProject
        {
            get
            {
                return m_isActiveProject;
            }
            set
            {
                m_isActiveProject = value;
                if (value)
                {
                    s_activeProject = this; //hack for now
                }
                else if (s_activeProject == this)
                {
                    s_activeProject = null;
                }
            }
        }

        /// <summary>
        /// The current GameObject-based scene project
        /// </summary>
        public static T_8BE82202 ActiveProject
        {
            get { return s_activeProject; }
        }

        /// <summary>
        /// Data projects count as enabled whether or not they are active.
        /// </summary>
        public bool Enabled
        {
            get { return m_isDataProject || m_isActiveProject; }
        }

		#region class functions

		/// <summary>
		/// Load all the objects
		/// </summary>
		public override void PostLoadLate()
		{
			base.PostLoadLate();

			// The list is a reused field, so it is cleared before being filled.
			m_sceneObjTempList.Clear();
			GetDescendentsOfType(m_sceneObjTempList);

			if (m_sceneObjTempList != null)
			{
				for (int i = 0; i < m_sceneObjTempList.Count; ++i)
				{
					if (m_sceneObjTempList[i] is T_F53DDC15)
					{
						T_F53DDC15 timeline = m_sceneObjTempList[i] as T_F53DDC15;
						timeline.PostLoadEvents();
					}

					// Each object is first initialised as enabled and then disabled, so nothing
					// runs until SetActiveProject turns it on.
					m_sceneObjTempList[i].InitEnabled(true);
					m_sceneObjTempList[i].Enable(false, null);

					if(m_sceneObjTempList[i] is T_23E75CD1)
                    {
                        var boop = m_sceneObjTempList[i] as T_23E75CD1;
                        T_49B4EEC9.UpdateCurrentControllers(boop);
						T_49B4EEC9.UpdateCurrentActivators(boop);
                    }
				}
			}


            // For example, a nodeName of Scenes/Park.asset gives the sheet "Park".
            if(String.IsNullOrEmpty(localizationSheet))
            {
                localizationSheet = Path.GetFileNameWithoutExtension(nodeName);
            }
		}

		public override void Unload()
		{
			base.Unload();
            // Dropping the flag here also clears ActiveProject if it pointed to this project.
            IsActiveProject = false;
            m_sceneObjTempList.Clear();

            if(m_bakedAnimDataProvider != null)
            {
                m_bakedAnimDataProvider.Clear();
            }
		}

		/// <summary>
		/// 	Used to find scene graph in scene projects
		/// </summary>
		public BRAROTOR._165972D5F.T_645A627 SceneGraph
		{
			// Caches the first direct child of the graph type. If none is found the field stays
			// null and the search repeats on the next access.
			get
			{
				if (this.m_sceneGraph == null)
				{
					this.m_sceneGraphSearchList.Clear();
					this.GetChildrenOfType<BRAROTOR._165972D5F.T_645A627>(this.m_sceneGraphSearchList);

					if (this.m_sceneGraphSearchList != null && this.m_sceneGraphSearchList.Count > 0)
					{
						this.m_sceneGraph = this.m_sceneGraphSearchList[0];
					}

					this.m_sceneGraphSearchList.Clear();
				}

				return this.m_sceneGraph;
			}
		}


        /// <summary>
        /// Does nothing when already active. Otherwise it ends all non-main timelines, deactivates
        /// every other scene project of the current level along with its objects, then activates
        /// this project with activeMode as the only timeline left enabled.
        /// </summary>
        public void SetActiveProject(BRAROTOR.T_F53DDC15 activeMode)
        {
            if (!this.IsActiveProject)
            {
                T_14474339.EndAllNonMainTimelines(true, false);

                // this is a hack.. we should be using stuff similar to when we load the levels to disable stuff, but we don't have a setup for that to do yet.
                if (T_A6E913D1.Instance.m_levelManager.CurrentLoadedLevel != null)
                {
                    for (int i = 0; i < T_A6E913D1.Instance.m_levelManager.CurrentLoadedLevel.m_sceneProjects.Count; ++i)
                    {
                        T_8BE82202 project = T_A6E913D1.Instance.m_levelManager.CurrentLoadedLevel.m_sceneProjects[i];
                        if (project != null && project != this)
                        {
                            project.IsActiveProject = false;
                            EnableSceneObjInHierarchy(false, project, null);
                        }
                    }
                }

                this.IsActiveProject = true;
                EnableSceneObjInHierarchy(true, this, activeMode);
            }
        }

        /// <summary>
        /// Descends through non-scene nodes and stops at the first scene object on each branch, so
        /// scene objects below another one are not visited. Timelines other than activeMode are
        /// always disabled; with a null activeMode every timeline goes off.
        /// </summary>
        private void EnableSceneObjInHierarchy(bool enable, BRAROTOR.HierarchicalDataObject node, BRAROTOR.T_F53DDC15 activeMode)
        {
            BRAROTOR.T_4B84CB26 sceneObject;
            if ((sceneObject = (node as BRAROTOR.T_4B84CB26)) != null)
            {
                if (sceneObject is BRAROTOR.T_F53DDC15 && sceneObject != activeMode)
                {
                    sceneObject.Enable(false, null);
                }
                else
                {
                    sceneObject.Enable(enable, null);
                }
            }
            else if (node != null && node.m_children != null)
            {
                using (List<BRAROTOR.HierarchicalDataObject>.Enumerator enumerator = node.m_children.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        EnableSceneObjInHierarchy(enable, enumerator.Current, activeMode);
                    }
                }
            }
        }
        #endregion
	}
}
