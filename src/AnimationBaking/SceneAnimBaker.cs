/*
 * Bakes a scene's animation. BakeScene starts a coroutine that picks the output file, strips every
 * timeline event except the two animation event types, and registers each object with a T_FBE2EFC2
 * component and at least one animation event with the writer. It then bakes the sequences one
 * after another and saves the file. Each sequence is stepped from its start to its end time at
 * c_bakeFramesPerSecond, with a one-frame yield between updating the timelines and writing the
 * frame. m_bakedObjects maps writer ids to scene objects, and BakeSequence filters it per
 * sequence.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ALRALIA;
using BRAROTOR;
using GALROLIA3;

namespace AnimationBaking
{
	public class SceneAnimBaker {
		/// <summary>
		/// Where a bake is written unless the command line names a file (saveFilename): the machine's
		/// persistent data folder.
		/// </summary>
		static string                               c_defaultBakePath      { get { return Application.persistentDataPath + "/"; } }
		/// <summary>
		/// BundledBakedAnimData scales by a literal 60 and BakedAnimSequenceInfo.SetTime uses this
		/// constant, so changing the rate means changing both readers.
		/// </summary>
		public const float                          c_bakeFramesPerSecond   = 60.0f;
		
		T_34C28110                                  m_bakedSceneWriter              = new T_34C28110();
		/// <summary>
		/// Keyed by the id m_bakedSceneWriter.AddObject returns; Dictionary.Add throws if the same
		/// id comes back twice.
		/// </summary>
		Dictionary<int, T_FD77464D>                 m_bakedObjects  = new Dictionary<int, T_FD77464D>();
		/// <summary>
		/// Reused scratch list, cleared at the start of each BakeSequence.
		/// </summary>
		List<int>                                   m_sequenceObjectIds          = new List<int>();
		
		
		/// <summary>
		/// Private, so BakeScene is the only way to create a baker.
		/// </summary>
		SceneAnimBaker () {
		}
		
		public static void                  BakeScene (T_8BE82202 scene, System.Action onComplete)
		{
			SceneAnimBaker baker = new SceneAnimBaker();
			
			// BakeScene returns at once; onComplete runs only after the coroutine reaches
			// SaveBakedScene.
			T_A6E913D1.Instance.StartCoroutine(baker.BakeSceneCoroutine(scene, onComplete));
		}
		
		IEnumerator         BakeSceneCoroutine         (T_8BE82202 scene, System.Action onComplete)
		{
			// With vSync off, frames are not held to the display refresh, so the many one-frame
			// yields of the bake pass faster.
			QualitySettings.vSyncCount = 0;
			
			string sceneFilename = T_EBF865AC.GetParamValueFromCmdLine("saveFilename"); 
			if (string.IsNullOrEmpty(sceneFilename)) 
			{
				// Example: a scene node named Intro.scene gives the persistent data folder plus
				// ANIM_Intro.
				sceneFilename = c_defaultBakePath + BundledBakedAnimData.GetBakedAnimationHeaderAssetName(scene.nodeName);
			}
			m_bakedSceneWriter.StartBakeScene(sceneFilename);
			
			// Runs before objects are registered and sequences played, so UpdateTimelines during
			// the bake drives only T_2188093C and T_6C80F463 events.
			DisableNonAnimationEvents(scene);
			AddAnimatedObjects(scene);
			
			yield return null;
			
			List<T_58A5E6E2> sequences = new List<T_58A5E6E2>();
			scene.GetChildrenOfTypeRecursively<T_58A5E6E2>(sequences);
			
			int current = 0;
			int total   = sequences.Count;
			foreach (var sequence in sequences) {
				// current starts at 0, so the first line reads 0/N.
				Debug.LogError("Baking " + current + "/" + total + " " + sequence.nodeName);
				current += 1;
				
				// Waiting on the nested coroutine keeps sequences strictly in turn, since each one
				// opens its own section in the shared writer.
				yield return T_A6E913D1.Instance.StartCoroutine(BakeSequence(sequence));
			}
			
			m_bakedSceneWriter.SaveBakedScene();
			
			if (onComplete != null) {
				onComplete();
			}
		}
		
		void AddAnimatedObjects(T_8BE82202 scene) {
			List<T_FD77464D> possibleScenePersonasObjs = new List<T_FD77464D>();
			scene.GetChildrenOfTypeRecursively<T_FD77464D>(possibleScenePersonasObjs);
			
			List<T_58A5E6E2> animationTimelines = new List<T_58A5E6E2>();
			scene.GetChildrenOfTypeRecursively<T_58A5E6E2>(animationTimelines);
			
			// Find any scene objects that have animation driving transforms, and add them to the baked file header
			foreach (var personaObj in possibleScenePersonasObjs) {
				// Null or has no skeleton
				if (personaObj == null || personaObj.Instance == null || personaObj.Instance.GetComponent<T_FBE2EFC2>() == null) {
					continue;
				}
				
				// Check any timeline that has animation
				bool found = false;
				foreach (var animationTimeline in animationTimelines) {
					// An object counts as animated if any one timeline gives it an animation
					// event; the outer loop stops at the first hit.
					List<T_198FE454> objectTimeline = personaObj.GetTimelineEventsForMode(animationTimeline);
					if (objectTimeline != null) {
						foreach (var objectTimelineEvent in objectTimeline) {
							
							if (IsAnimationEvent(objectTimelineEvent)) {
								found       = true;
								break;
							}
						}
					}
					if (found) {
						break;
					}
				}
				
				// Add if found
				if (found) {
					// Joins the main timeline, which the bake moves, so the actor plays its events.
					personaObj.Enable(true);
					// Activates the instance's GameObject so its bones move while the bake plays.
					personaObj.Instance.SetActive(true);
					// The writer assigns the id; BakeSequence later passes these ids to
					// StartBakeSequence to say which objects a sequence records.
					m_bakedObjects.Add(m_bakedSceneWriter.AddObject(personaObj.Instance.GetComponent<T_FBE2EFC2>()), personaObj);
				}
			}
		}
		
		void DisableNonAnimationEvents(T_8BE82202 scene) {
			// Disable all non-animation timeline events
			List<T_58A5E6E2> animationTimelines = new List<T_58A5E6E2>();
			scene.GetChildrenOfTypeRecursively<T_58A5E6E2>(animationTimelines);
			
			foreach (var animationTimeline in animationTimelines) {
				if (animationTimeline.timelineEventsPerSceneObject != null) {
					foreach (var kv in animationTimeline.timelineEventsPerSceneObject) {
						var timelineEvents = kv.Value;
						for (int i = timelineEvents.Count - 1 ; i >= 0 ; --i) {          // reverse for deactivate and remove
							// Walking backward means RemoveAt(i) shifts only entries already
							// visited; the events are removed from the scene's own lists, so the
							// stripping lasts after the bake.
							if (!(timelineEvents[i] is T_2188093C) && !(timelineEvents[i] is T_6C80F463)) {
								timelineEvents[i].enabled = false;
								timelineEvents.RemoveAt(i);
							}
						}
					}
				}
			}
		}
		
		bool            IsAnimationEvent         (T_198FE454 timelineEvent) {
			return (timelineEvent is T_6C80F463 || timelineEvent is T_2188093C);
		}
		
		IEnumerator         BakeSequence         (T_58A5E6E2 sequence)
		{
			// A zero-length sequence is skipped entirely and gets no entry in the file.
			if (sequence.sequenceStartTime == sequence.sequenceEndTime) {
				yield break;
			}
			
			m_sequenceObjectIds.Clear();                     // Collect of scene ids with authored animations
			foreach (var kv in m_bakedObjects) {
				List<T_198FE454> objectTimeline = kv.Value.GetTimelineEventsForMode(sequence);
				if (objectTimeline == null) {
					continue;
				}
				bool        found      = false;
				foreach (var objectTimelineEvent in objectTimeline) {
					if (IsAnimationEvent(objectTimelineEvent)) {
						found   = true;
						break;
					}
				}
				if (found) {
					m_sequenceObjectIds.Add(kv.Key);
				}
			}
			// With no animated objects StartBakeSequence is never called, so the sequence gets no
			// entry in the file.
			if (m_sequenceObjectIds.Count == 0) {
				yield break;
			}

			m_bakedSceneWriter.StartBakeSequence(sequence.uniqueId, m_sequenceObjectIds);
			
			T_14474339.EndAllNonMainTimelines (true, false);

			// The sequence plays on the main timeline while it is enabled there (as when its graph node is entered).
			sequence.Enable(true);
			sequence.Selected();
			// A frame passes between selecting the sequence and its first step.
			yield return null;
			
			// Loop through frames
			float time = sequence.sequenceStartTime;
			// Inclusive end: with start 0 and end 1, time runs 0, 1/60, 2/60 and so on, giving
			// about 61 frames; the exact count depends on the float sum reaching the end time.
			while (time <= sequence.sequenceEndTime) {
				
				// Timelines are moved to the step time in the Stop play state; the yield after it
				// lets the frame run before BakeFrame is called.
				T_14474339.UpdateTimelines (TimelineGamePlayState.Stop, time, true);
				
				yield return null;

				m_bakedSceneWriter.BakeFrame ();
				
				time += 1.0f / c_bakeFramesPerSecond;
			}
			// Disabled again so this sequence no longer plays on the main timeline while the next
			// one is baked.
			sequence.Enable(false);
		}
	}
}
