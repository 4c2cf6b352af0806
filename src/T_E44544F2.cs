/*
 * Plays the same clip on two objects side by side. On one, the clip plays normally. On the other,
 * the root transform is also driven from motion data deserialized from a JSON text asset. Awake
 * checks the setup, loads the data, sets both clips to ClampForever and resets. Update then
 * handles keys: Space starts, pauses or resumes both animations, and R resets. While running, the
 * second object's position and rotation come from the motion data sampled at its animation time.
 * While waiting or paused, a new frameCheckValue scrubs both objects to that frame. Two placement
 * modes exist: absolute sampling, or relative deltas that can move through a CharacterController.
 */
using UnityEngine;

using BRAROTOR;
using ALDELIX;

public class T_E44544F2 : MonoBehaviour
{
	/// <summary>
	/// Space moves kWaiting or kPaused to kRunning and kRunning to kPaused. R always returns to
	/// kWaiting.
	/// </summary>
	enum eState
	{
		kWaiting = 0,
		kRunning,
		kPaused,
	}
	
	T_EA18063B m_motionData;
	AnimationClip m_usingMotionDataClip;
	
	string m_motionDataClipName;
	
	public GameObject normal;
	public GameObject usingMotionData;
	public TextAsset motionDataTextAsset;
	
	public bool useMotionCharacterController = false;
	public bool usesAbsolutePositon = true;
	
	private eState m_state = eState.kWaiting;
	
	Animation m_normalAnim;
	
	Animation m_usingMotionDataAnim;
	
	CharacterController m_usingMotionDataCC;
	
	float m_time;
	/// <summary>
	/// The time sampled on the last running frame in relative mode. A smaller new time means the
	/// clip wrapped.
	/// </summary>
	float m_previousTime;
	
	/// <summary>
	/// -1 means no scrub. Any other non-negative value is applied once, the first time it differs
	/// from m_previousFrameCheck.
	/// </summary>
	public int frameCheckValue = -1;
	private int m_previousFrameCheck = -1;
	
	Vector3 m_previousUsingMotionPosition = Vector3.zero;
	Quaternion m_previousUsingMotionRotation = Quaternion.identity;
	
	/// <summary>
	/// Euler angles of the last sample. The next sample minus this gives the rotation to add in
	/// relative mode.
	/// </summary>
	Vector3 m_previousUsingMotionRot       = Vector3.zero;	
	public void Awake()
	{
		// Basic is for a normal animation, use motion data is for usign our engines motion data

		if(normal == null || usingMotionData == null)
		{
			// Each failed check returns before Reset, so the objects are not moved to the first
			// sample.
			Debug.LogError("Both the normal object using a normal animation and one that's using motion data need to be set");
			return;
		}
		
		m_normalAnim = normal.GetComponent<Animation>();
		
		if(m_normalAnim == null || m_normalAnim.clip == null)
		{
			Debug.LogError("The normal object requires an animation component and an animation assigned to it's default clip");
			return;
		}
		
		m_usingMotionDataAnim = usingMotionData.GetComponent<Animation>();
		
		if(m_usingMotionDataAnim == null || m_usingMotionDataAnim.clip == null)
		{
			Debug.LogError("The normal object requires an animation component and an animation assigned to it's default clip");
			return;
		}
		
		m_usingMotionDataClip = m_usingMotionDataAnim.clip;
		
		// "Walk.stripped" becomes "Walk", and the normal object's Animation is indexed by that
		// shorter name. The motion-data object is indexed by the full clip name.
		if(m_usingMotionDataClip.name.Contains(".stripped"))
		{
			m_motionDataClipName = m_usingMotionDataClip.name.Substring(0, m_usingMotionDataClip.name.IndexOf(".stripped"));
		}
		else
		{
			m_motionDataClipName = m_usingMotionDataClip.name;
		}
		
		if(motionDataTextAsset == null)
		{
			Debug.LogError("The motionDataTextAsset has to be set and matching the anim that the usingMotionData object is using by default");
			return;
		}
		
		// Deserialize the motion data
		m_motionData = BRAROTOR.JsonSerializer.DeserializeJsonObject<T_EA18063B>(motionDataTextAsset.text);
		
		// Make sure the motion data was loaded
		if(m_motionData == null)
		{
			Debug.LogError("Motion Data failed to load");
			return;
		}
		
		m_usingMotionDataCC = usingMotionData.GetComponent<CharacterController>();
		
		// With ClampForever both clips hold their last frame, and the state time keeps growing
		// past the clip length. This is why later code wraps the time with the clip length.
		m_normalAnim[m_motionDataClipName].wrapMode = WrapMode.ClampForever;
		m_usingMotionDataAnim[m_usingMotionDataClip.name].wrapMode = WrapMode.ClampForever;
		
		Reset();
	}
	
	
	public void Update ()
	{
		if(Input.GetKeyUp(KeyCode.Space))
		{
			if(m_state == eState.kWaiting || eState.kPaused == m_state)
			{
				m_state = eState.kRunning;
				
				m_normalAnim[m_motionDataClipName].speed  = 1;
				m_usingMotionDataAnim[m_usingMotionDataClip.name].speed = 1;
				
				m_normalAnim.Play();
				m_usingMotionDataAnim.Play();
			}
			else if(m_state == eState.kRunning)
			{
				m_state = eState.kPaused;
				// Pausing sets speed to 0 rather than stopping, so the current time is kept and
				// resuming with speed 1 continues from it.
				m_normalAnim[m_motionDataClipName].speed =  0.0f;
				m_usingMotionDataAnim[m_usingMotionDataClip.name].speed =  0.0f;
			}
		}
		else if(Input.GetKeyUp(KeyCode.R))
		{
			Reset();
		}	
		else if(m_state == eState.kRunning)
		{
			if(usesAbsolutePositon)
			{
				// Absolute mode places the transform straight from the data at this time.
				// GetRotationInformation and GetPositionInformation wrap the time into the clip,
				// so the path repeats every clip length.
				m_time = m_usingMotionDataAnim[m_usingMotionDataClip.name].time;
				usingMotionData.transform.localRotation = Quaternion.Euler(GetRotationInformation(m_time));
				usingMotionData.transform.localPosition = GetPositionInformation(m_time);
			}
			else
			{
				// Example: with length 2, a previous time of 1.95 and a new time of 0.02, the
				// previous time is larger, so the wrap branch runs.
				m_time = m_usingMotionDataAnim[m_usingMotionDataClip.name].time % m_usingMotionDataClip.length;
				
				// Wrapping
				if(m_previousTime > m_time)
				{
					Vector3 oldWrapPosition = m_motionData.GetPositionAtTime(m_usingMotionDataClip.length);
					
					// Set our position to the old wrap position
					m_previousUsingMotionPosition  = oldWrapPosition;
					
					
					Vector3 oldWrapRotation = m_motionData.GetRotationAtTime(m_usingMotionDataClip.length);
					
					// On a wrap, the rotation still owed up to the clip end is added. The position
					// and rotation baselines are then set to the first sample, so the next delta
					// counts from the start of the clip.
					oldWrapRotation -= m_previousUsingMotionRot;
					Quaternion newRotation = Quaternion.Euler(oldWrapRotation);
					
					usingMotionData.transform.localRotation = usingMotionData.transform.localRotation * newRotation;
					m_previousUsingMotionRotation = usingMotionData.transform.localRotation;
					
					m_previousUsingMotionRot = m_motionData.GetRotationAtTime(m_usingMotionDataClip.length);

					m_previousUsingMotionPosition = m_motionData.GetFirstPosition();
					m_previousUsingMotionRot = m_motionData.GetFirstRotation();
				}
				
				// Without a controller, or with useMotionCharacterController off, the transform
				// takes the sampled values directly, so it jumps back to the start pose on each
				// loop.
				if(null == m_usingMotionDataCC || !useMotionCharacterController)
				{
					Vector3 position = m_motionData.GetPositionAtTime(m_time);
					
					// Put what is now his true position into the scene
					usingMotionData.transform.localPosition = position;
					m_previousUsingMotionPosition  = usingMotionData.transform.localPosition;
					
					Quaternion rotation = Quaternion.Euler(m_motionData.GetRotationAtTime(m_time));
					usingMotionData.transform.localRotation = rotation;
					m_previousUsingMotionRotation = rotation;
				}
				else
				{
					Vector3 position = m_motionData.GetPositionAtTime(m_time);
					// With a controller, only the change since the last sample is applied, so
					// displacement builds up across loops. Example: previous (0,0,1.5) and now
					// (0,0,2) gives Move((0,0,0.5)).
					m_usingMotionDataCC.Move(position - m_previousUsingMotionPosition);
					m_previousUsingMotionPosition  = position;
					
					Vector3 rotation = m_motionData.GetRotationAtTime(m_time);
					
					// The Euler difference is applied as an extra local rotation. A yaw of 30
					// followed by 45 rotates the object by (0,15,0).
					rotation -= m_previousUsingMotionRot;
					Quaternion newRotation = Quaternion.Euler(rotation);
					
					usingMotionData.transform.localRotation = usingMotionData.transform.localRotation * newRotation;
					m_previousUsingMotionRotation = usingMotionData.transform.localRotation;
					
					m_previousUsingMotionRot = m_motionData.GetRotationAtTime(m_time);
				}
					
				m_previousTime  = m_time;
			}
		}
		else if(m_state == eState.kPaused || m_state == eState.kWaiting)
		{
			if(frameCheckValue > -1 && frameCheckValue != m_previousFrameCheck)
			{
				// Playing and then setting speed to 0 holds both animations at the chosen time,
				// pausing the two objects on that frame.
				m_usingMotionDataAnim.Play();
				m_normalAnim.Play();
				
				// Example: frame 45 gives 45 × 0.033333335 ≈ 1.5 seconds.
				float time = ((float) frameCheckValue) * 0.033333335f;
				
				m_time = time;
				
				m_normalAnim[m_motionDataClipName].time = m_time;
				m_usingMotionDataAnim[m_usingMotionDataClip.name].time = m_time;
				
				m_normalAnim[m_motionDataClipName].speed = 0;
				m_usingMotionDataAnim[m_usingMotionDataClip.name].speed = 0;
				
				Vector3 position = m_motionData.GetPositionAtTime(m_time);
				usingMotionData.transform.localPosition = position;
				m_previousUsingMotionPosition  = usingMotionData.transform.localPosition;
				
				Quaternion rotation = Quaternion.Euler(m_motionData.GetRotationAtTime(m_time));
				usingMotionData.transform.localRotation = rotation;
				m_previousUsingMotionRotation = rotation;
				
				m_previousFrameCheck = frameCheckValue;
			}
		}
	}
	
	private void Reset()
	{
		m_state = eState.kWaiting;
		m_time = m_previousTime = 0.0f;
		// frameCheckValue is also cleared, so an earlier scrub target is not reapplied after a
		// reset.
		m_previousFrameCheck = frameCheckValue = -1;
		ResetObjects();
	}
	
	void ResetObjects()
	{
		if(normal == null || usingMotionData == null || m_motionData == null)
		{
			return;
		}
		
		normal.transform.localPosition = Vector3.zero;
		normal.transform.localRotation = Quaternion.identity;
		
		usingMotionData.transform.localPosition = Vector3.zero;
		usingMotionData.transform.localRotation = Quaternion.identity;

		
		m_previousUsingMotionPosition = m_motionData.GetFirstPosition();
		usingMotionData.transform.localPosition = m_previousUsingMotionPosition;
		
		m_previousUsingMotionRot = m_motionData.GetFirstRotation();
		m_previousUsingMotionRotation = Quaternion.Euler(m_previousUsingMotionRot);
		usingMotionData.transform.localRotation = m_previousUsingMotionRotation;
		
		// Playing, then setting time to 0 and speed to 0, leaves both animations paused on their
		// first frame until Space is pressed.
		m_usingMotionDataAnim.Play();
		m_normalAnim.Play();		
		
		m_normalAnim[m_motionDataClipName].time = 0;
		m_usingMotionDataAnim[m_usingMotionDataClip.name].time = 0;
		
		m_normalAnim[m_motionDataClipName].speed = 0;
		m_usingMotionDataAnim[m_usingMotionDataClip.name].speed = 0;
	}
	
	Vector3 GetRotationInformation(float our_time)
	{
		Vector3 pathOffset = Vector3.zero;
		
		// The time is wrapped because ClampForever lets the animation time run past the clip
		// length.
		our_time %= m_usingMotionDataClip.length;
		pathOffset += m_motionData.GetRotationAtTime(our_time);
		
		return pathOffset;
	}
	
	Vector3 GetPositionInformation(float our_time)
	{
		Vector3 pathOffset = Vector3.zero;
		
		our_time %= m_usingMotionDataClip.length;
		pathOffset += m_motionData.GetPositionAtTime(our_time);
		
		return pathOffset;
	}
}
