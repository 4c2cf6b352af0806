/*
 * Each LateUpdate overrides the transforms under an Animation's game object with a blend of a
 * supplied current frame and a speech frame. The blend is given the feather set and the speech
 * weight times its scale. Callers must set the feather set, the base, current and speech frames,
 * and the animation; until all five are non-null, LateUpdate does nothing. The work and blended
 * buffers are created here and sized to the transform count.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ALRALIA
{
	public class T_B3C32ECF : MonoBehaviour {
		
		private T_8A94A29A m_featherSet;
		private Animation m_animation;
		private T_9DCAD687[] m_baseFrame;
		private T_9DCAD687[] m_currentFrame;
		private T_9DCAD687[] m_speechFrame;
		private float m_speechWeight;
		private T_9DCAD687[] m_workFrame;
		private T_9DCAD687[] m_blendedFrame;
		private Transform[] m_transforms;
		private float m_speechWeightScale = 1.0f;

		public void SetFeatherSet( T_8A94A29A featherSet )
		{
			m_featherSet = featherSet;
		}

		public void SetAnimation( Animation animation )
		{
			m_animation = animation;
			InitFrames();
		}

		private void InitFrames()
		{
			// GetComponentsInChildren includes the animated object's own transform, and index 0 of
			// each buffer is treated as the root that LateUpdate adjusts.
			m_transforms = m_animation.gameObject.GetComponentsInChildren<Transform>();
			m_workFrame = new T_9DCAD687[m_transforms.Length];
			m_blendedFrame = new T_9DCAD687[m_transforms.Length];
			for( int i = 0; i < m_workFrame.Length; i++ )
			{
				m_workFrame[i] = new T_9DCAD687();
				m_blendedFrame[i] = new T_9DCAD687();
			}
		}

		public void SetBaseFrame( T_9DCAD687[] baseFrame )
		{
			m_baseFrame = baseFrame;
		}

		public void SetCurrentFrame( T_9DCAD687[] currentFrame )
		{
			m_currentFrame = currentFrame;
		}
		
		public void SetSpeechFrame( T_9DCAD687[] speechFrame )
		{
			m_speechFrame = speechFrame;
		}
		
		public void SetSpeechFrameWeight( float weight, float weightScale )
		{
			m_speechWeight = weight;
			m_speechWeightScale = weightScale;
		}

		private void LateUpdate()
		{
			if( m_featherSet != null && m_currentFrame != null && m_baseFrame != null && m_speechFrame != null && m_animation != null )
			{
				if( m_currentFrame.Length != m_workFrame.Length )
					InitFrames();
				T_9DCAD687.CopyTo( m_speechFrame == null ? m_baseFrame : m_currentFrame, m_workFrame );

				if( m_workFrame.Length == 0 ) return;
				
				// The root gets the gap between its stored position and the object's local
				// position, e.g. root (0,1,0) and object (2,1,0) give (2,0,0); the rotation delta
				// localRotation * inverse(frame rotation) works the same way.
				m_workFrame[0].AddPosition( m_animation.gameObject.transform.localPosition - m_workFrame[0].GetPosition() );
				m_workFrame[0].AddRotation( m_animation.gameObject.transform.localRotation * Quaternion.Inverse( m_workFrame[0].GetRotation() ) );
				
				T_9DCAD687.BlendTo( m_workFrame, m_speechFrame, m_blendedFrame, m_featherSet, m_speechWeight * m_speechWeightScale );
				
				T_9DCAD687.ApplyToTransformArray( m_blendedFrame, m_transforms );
			}
		}
	}
}
