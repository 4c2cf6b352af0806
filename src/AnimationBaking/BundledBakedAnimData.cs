using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;
using BRAROTOR;
using GALROLIA3;
using ALRALIA;

namespace AnimationBaking
{
	/// <summary>
	/// A provider for reading an animation that has been pre-baked.
	/// </summary>
	public class BundledBakedAnimData : IBakedAnimDataProvider {
		/// <summary>
		/// Parsed once in LoadFromBytes; Initialize refuses to run while this or its object list is
		/// null.
		/// </summary>
		T_BF73D4A2 m_sceneHeader;
		T_E4B0F715 m_dataReader;

		/// <summary>
		/// Returns null instead of throwing when either buffer cannot be parsed; the header is read
		/// fully before the anim reader is created, so a bad header never yields a half-built
		/// instance.
		/// </summary>
		public static BundledBakedAnimData LoadFromBytes ( byte[] headerBytes, byte[] animBytes) {
			try {
				T_E4B0F715 binReader = new T_E4B0F715(headerBytes);
				BundledBakedAnimData ret = new BundledBakedAnimData();
				ret.m_sceneHeader = new T_BF73D4A2();
				ret.m_sceneHeader.Read(binReader);
				
				ret.m_dataReader = new T_E4B0F715(animBytes);
				return ret;

			} catch (System.Exception e) {
				T_EF48DC26.ErrorMsg("Error in BundledBakedAnimData.LoadFromBytes - unable to create BundledBakedAnimData from binary");
				T_EF48DC26.ErrorMsg(e.Message);
				T_EF48DC26.Msg(e.StackTrace);
			}
			
			return null;
		}
		
		/// <summary>
		/// Cached once in Initialize so each interpolated frame reuses the same delegates rather
		/// than allocating new ones.
		/// </summary>
		System.Action<Transform, Vector3, Quaternion>      m_storeKeyframeCallback;
		System.Action<Transform, Vector3, Quaternion>      m_interpolateKeyframeCallback;
		T_722E797B         m_frameHeader   = new T_722E797B();             // Scratch space
		T_83CDCC44         m_objectInfo   = new T_83CDCC44();             // Scratch object info
		Dictionary<string, T_A1E52264> m_sequences = new Dictionary<string, T_A1E52264>();
		List<T_FD77464D> m_sceneObjects = new List<T_FD77464D>();
		
		// Interpolate scratch space
		Queue<Vector3>            m_positionQueue  = new Queue<Vector3>();
		Queue<Quaternion>         m_rotationQueue  = new Queue<Quaternion>();
		
		float                   m_interpolateAlpha;
		
		// === Prebaked animation src Interface ===
		
		/// <summary>
		/// Initialize the source and returns true if it was initialized ok.
		/// </summary>
		public bool Initialize (T_8BE82202 scene) {
			// A failed LoadFromBytes leaves no header, so this also catches callers that ignore
			// its null result.
			if (scene == null || m_sceneHeader == null || m_sceneHeader.m_objects == null) {
				T_EF48DC26.ErrorMsg("Error in StoryTellerAnimBaker.Initialize - unable to initialize due to required object being null.");
				return false;
			}
			// Callback functions for interpolator
			m_storeKeyframeCallback    = StoreKeyframe;
			m_interpolateKeyframeCallback    = InterpolateKeyframe;
			
			// Setup scene objects
			for (int i = 0; i < m_sceneHeader.m_objects.Count ; ++i) {
				// Unresolved ids are still added as null so list positions keep matching the
				// object indices stored in frame data; GetObject then skips them.
				T_FD77464D obj = T_FC8F80C9.GetRegisteredObject(m_sceneHeader.m_objects[i].m_objectId) as T_FD77464D;
				
				if (obj == null) {
					T_EF48DC26.ErrorMsg("Error in StoryTellerAnimBaker.Initialize - could not fixup object for baked data: " + m_sceneHeader.m_objects[i].m_objectId);
				}
				
				m_sceneObjects.Add(obj);
			}
			
			// Setup sequence timeline
			if (m_sceneHeader.m_sequenceIds.Count != m_sceneHeader.m_sequenceOffsets.Count) {
				T_EF48DC26.ErrorMsg("Error in StoryTellerAnimBaker.Initialize - mismatched number of m_sequenceIds to m_sequenceOffsets in scene header data." );
			}
			
			// Bounded by both lists so a count mismatch only drops the extra entries instead of
			// indexing past the shorter list.
			for (int i = 0 ; i < m_sceneHeader.m_sequenceIds.Count && i < m_sceneHeader.m_sequenceOffsets.Count; ++i) {
				uint sequenceOffset = m_sceneHeader.m_sequenceOffsets[i];
				
				T_A1E52264 prebakedInfo = new T_A1E52264();
				m_dataReader.Seek((int)sequenceOffset, SeekOrigin.Begin);
				prebakedInfo.Read(m_dataReader);
				// Sequences with no objects are not registered, so UpdateFrame treats them like
				// unknown ids and does nothing.
				if (prebakedInfo != null && prebakedInfo.m_numObjects > 0) {
					// Dictionary.Add throws on a repeated sequence id in the header.
					m_sequences.Add(m_sceneHeader.m_sequenceIds[i], prebakedInfo);
				}
			}
			
			return true;
		}
		
		/// <summary>
		/// Whether baked sequences were bound to a scene by Initialize.
		/// </summary>
		bool IBakedAnimDataProvider.HasData(T_8BE82202 key) { return m_sequences.Count > 0; }

		void IBakedAnimDataProvider.Sample(T_58A5E6E2 data, float time) { UpdateFrame(data, time); }

		void IBakedAnimDataProvider.Clear() { Shutdown(); }

		/// <summary>
		/// Shutdown and clean up resources.
		/// </summary>
		public void Shutdown() {
			// Close scene objects
			m_sceneObjects.Clear();
			m_sequences.Clear();
		}
		
		/// <summary>
		/// Called each frame to update and change the current frame if matching the given time.
		/// </summary>
		public void UpdateFrame(T_58A5E6E2 sequence, float time) {
			if (sequence == null) {
				return;
			}
			
			T_A1E52264 prebakedInfo;
			if (m_sequences.TryGetValue(sequence.uniqueId, out prebakedInfo)) {
				// Find bounding frames for position
				float convertedTime = (time - sequence.sequenceStartTime) * 60.0f;                    // 60.0f = SceneAnimBaker.c_bakeFramesPerSecond
				// Clamping keeps times before the start or past the end on the first or last baked
				// frame.
				int frame0          = Mathf.Clamp(Mathf.FloorToInt(convertedTime), 0, prebakedInfo.m_numFrames - 1);
				int frame1          = Mathf.Clamp(Mathf.CeilToInt (convertedTime), 0, prebakedInfo.m_numFrames - 1);
				
				// Taken from the unclamped time, so alpha may fall outside 0..1 past either end;
				// Lerp and Slerp clamp it.
				float alpha         = convertedTime - frame0;
				
				// Interpolate
				SampleAndInterpolateKeyframes (frame0, frame1, alpha, prebakedInfo);
			}
		}
		
		/// <summary>
		/// Helper function to index into the scene objects using an index.
		/// </summary>
		T_FBE2EFC2       GetObject(int index) {
			if (m_sceneObjects != null && index >= 0 && index < m_sceneObjects.Count && m_sceneObjects[index] != null) {
				return m_sceneObjects[index].Skeleton;
			}
			return null;
		}
		
		
		/// <summary>
		/// Update the current frame of the scene animation.
		/// </summary>
		void SampleKeyframe (int frame, T_A1E52264 prebakedInfo) {
			SampleKeyframe(frame, prebakedInfo, delegate( Transform xform, Vector3 position, Quaternion rotation) {
				xform.localPosition   = position;
				xform.localRotation   = rotation;
			});
		}
		
		void SampleKeyframe (int frame, T_A1E52264 prebakedInfo, System.Action<Transform, Vector3, Quaternion> applyFunc) {
			if (frame >= prebakedInfo.m_numFrames) {
				Debug.LogError("Frame Count overflow: current frame: " + frame + ", max frames: " + prebakedInfo.m_numFrames);
				return;
			}
			T_C87167D8 frameEntry = prebakedInfo.m_frameEntries[frame];
			
			m_dataReader.Seek((int)frameEntry.m_offset, SeekOrigin.Begin);
			
			// Read Frame Header
			m_frameHeader.Read(m_dataReader);
			
			// Read Object Infos
			Vector3    translate   = Vector3.zero;
			Quaternion rotate      = Quaternion.identity;
			for (uint j = 0; j < m_frameHeader.numObjects; ++j) {
				int objectStart = m_dataReader.Position();
				m_objectInfo.Read(m_dataReader);
				
				T_FBE2EFC2 obj      = GetObject(m_objectInfo.m_objIndex);
				if (obj != null) {
					// Each object block holds a 4-byte field plus 12 bytes per bone; for example a
					// size of 604 gives (604 - 4) / 12 = 50 bones.
					int numBones           = (m_objectInfo.m_size - 4) / 12;
					Transform[] bones      = obj.GetBakedBones();
					if (bones.Length != numBones) {
						T_EF48DC26.ErrorMsg("Error in StoryTellerAnimBaker.SingleFrame - baked bones count (" + bones.Length + ") doesn't match data bones count (" + numBones + ")");
					}
					// On a count mismatch only the shared prefix is applied; the seek below skips the
					// other bones' data.
					for ( int b = 0; b < numBones && b < bones.Length ; ++b) {
						Transform xform = bones[b];
						
						m_objectInfo.ReadTranslate(ref translate, m_dataReader);
						m_objectInfo.ReadRotate   (ref rotate,    m_dataReader);
						
						applyFunc(xform, translate, rotate);
					}
				}
				// The next object's header follows this object's whole block, applied or not.
				m_dataReader.Seek(objectStart + m_objectInfo.m_size, SeekOrigin.Begin);
			}
		}
		
		// Queues for interpolating between keyframes
		void SampleAndInterpolateKeyframes (int frame0, int frame1, float alpha, T_A1E52264 prebakedInfo) {
			// The order matters: frame0 fills the queues and frame1 drains them in the same bone
			// order, pairing each bone with its own earlier pose.
			m_interpolateAlpha = alpha;
			
			m_positionQueue.Clear();
			m_rotationQueue.Clear();
			
			SampleKeyframe(frame0, prebakedInfo, m_storeKeyframeCallback);
			SampleKeyframe(frame1, prebakedInfo, m_interpolateKeyframeCallback);
		}
		
		void StoreKeyframe(Transform xform, Vector3 position, Quaternion rotation) {
			m_positionQueue.Enqueue(position);
			m_rotationQueue.Enqueue(rotation);
		}
		
		void InterpolateKeyframe(Transform xform, Vector3 position, Quaternion rotation) {
			// Falls back to frame1's pose when frame0 produced fewer entries, for example when an
			// object was missing from it.
			if (m_positionQueue.Count > 0 && m_rotationQueue.Count > 0) {
				Vector3   pos0     = m_positionQueue.Dequeue();
				Quaternion rot0     = m_rotationQueue.Dequeue();
				
				xform.localPosition    = Vector3.Lerp  (pos0, position, m_interpolateAlpha);
				xform.localRotation    = Quaternion.Slerp(rot0, rotation, m_interpolateAlpha);
			} else {
				xform.localPosition    = position;
				xform.localRotation    = rotation;
			}
		}
		
		public static string    GetBakedAnimationHeaderAssetName        (string sceneName) 
		{
			return "ANIM_" + Path.GetFileNameWithoutExtension(sceneName);
		}
		public static string    GetBakedAnimationAssetName              (string sceneName) 
		{
			// Same base name as the header asset plus the ".str" extension, so both names derive
			// from one scene name.
			return "ANIM_" + Path.GetFileNameWithoutExtension(sceneName) + ".str";
		}
	}
}
