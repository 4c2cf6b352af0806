/*
 * Bakes the configured skeletons' animations to a file, then plays the result back. Start
 * registers each skeleton with both the baker and the required AnimationDataStreamer, and freezes
 * its animations. Update then drives animation time in fixed 1/60 s steps while LateUpdate bakes
 * each step. After m_secondsToBake the scene is saved and playback of the written file begins,
 * through the streamer component or, when m_testAnimation is set, through a
 * StreamedAnimationPlayer.
 */
using UnityEngine;
using AnimationBaking;

[RequireComponent(typeof(AnimationDataStreamer))]
public class AnimationDataBaker : MonoBehaviour 
{
	public AnimatedSkeleton[] m_skeletons;
	public int m_secondsToBake = 10;

	float m_curTime;
	float m_curFrameNum;

	AnimationBaker m_baker = new AnimationBaker();
	StreamedAnimationPlayer m_dataStreamer = new StreamedAnimationPlayer();
	enum State
	{
		kPlaying,
		kDone,
		kWritten,
		kTesting,
	}

	State m_state;

	// Use this for initialization
	void Start () 
	{
		m_dataStreamer.Init();

		AnimationDataStreamer dataStreamer = GetComponent<AnimationDataStreamer>();
		
		m_baker.StartBakeScene(Application.persistentDataPath + "/TestBakedAnim");
		for (int i=0; i<m_skeletons.Length; i++) 
		{
			AnimatedSkeleton skel = m_skeletons[i];
			skel.UpdateBoneList(true);
			// Only skeletons the baker accepts, with an index other than -1, go to the streamer,
			// which keeps both object lists in the same order.
			int idx = m_baker.AddObject(skel);
			if (idx != -1) 
			{
				dataStreamer.AddObject(skel);

				// HACK HACK HACK
				Animation anim = skel.gameObject.GetComponent<Animation>();
				foreach (AnimationState animState in anim) 
				{
					// Speed 0 stops the animation from advancing on its own, so Update alone sets
					// its time.
					animState.speed = 0.0f;
				}
			}
		}

	}

	bool m_testAnimation;
	void Update()
	{
		if (m_state == State.kPlaying) 
		{
			// With the default 10 seconds, frames at 0 to 599/60 s are baked, 600 in all, before
			// the state moves to kDone.
			if (m_curTime >= m_secondsToBake)
			{
				m_state = State.kDone;
				return;
			}

			for (int i=0; i<m_skeletons.Length; i++) 
			{
				AnimatedSkeleton skel = m_skeletons[i];
				Animation anim = skel.gameObject.GetComponent<Animation>();

				foreach (AnimationState animState in anim) 
				{
					animState.time = m_curTime;
				}
			}

			m_curFrameNum += 1;
			m_curTime = m_curFrameNum * (1.0f/60.0f);
		}

		if (m_state == State.kTesting && m_testAnimation) 
		{
			m_curTime += Time.deltaTime;
			m_curFrameNum = Mathf.Floor(m_curTime*60.0f);
		}
	}

	void LateUpdate()
	{
		if (m_state == State.kPlaying) 
		{
			// Runs after Update has set this frame's animation time.
			m_baker.BakeFrame();
		}
		else if (m_state == State.kDone) 
		{
			m_baker.SaveBakedScene();
			m_state = State.kWritten;
		} 
		else if (m_state == State.kWritten) 
		{
			AnimationDataStreamer dataStreamer = GetComponent<AnimationDataStreamer>();
			if (!m_testAnimation) 
			{
				dataStreamer.ActivateSequence(Application.persistentDataPath + "/TestBakedAnim.bin");
			} 
			else 
			{
				m_dataStreamer.ActivateSequence(Application.persistentDataPath + "/TestBakedAnim.str.bin");
				m_curFrameNum = 0;
			}
			m_state = State.kTesting;
		}
		else if (m_state == State.kTesting && m_testAnimation) 
		{
			m_dataStreamer.Update();
			float sequenceResult = m_dataStreamer.SetSequenceTime(m_curTime);

			// A result of -1 restarts playback from time 0.
			if (sequenceResult == -1) 
			{
				m_curFrameNum = 0;
				m_curTime = 0;
			}
		}
	}
}
