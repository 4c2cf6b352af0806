using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Plays a group of FlexTweens together and deactivates its own GameObject once every one of them
/// has reported back through FinishTween.
/// </summary>
public class TweenMain : MonoBehaviour {

	#region Public Variables

	public List<FlexTween> m_controlledTweens; // all the tweens to be used by this controller, in the order desired
	
	private int m_tweensFinished;

	#endregion


	#region Public Functions

	// Use this for initialization
	void Start () {
		for ( int i = 0; i < m_controlledTweens.Count; i++ ) {
			m_controlledTweens[i].ResetToBeginning();
		}
	}


	/// <summary>
	/// Plays all the tweens
	/// </summary>
	public void PlayTweens() {

		m_tweensFinished = 0;
		
		for ( int i = 0; i < m_controlledTweens.Count; i++ ) {
					
			// Forcing Once makes each tween end, so it can report in; a looping tween would never
			// finish and the object would never turn off.
			m_controlledTweens[i].style = FlexTween.Style.Once;
			m_controlledTweens[i].ResetToBeginning();


			if ( m_controlledTweens[i].direction == iTween.Direction.Forward ) {
				m_controlledTweens[i].PlayForward();
			} else if ( m_controlledTweens[i].direction == iTween.Direction.Reverse ) {
				m_controlledTweens[i].PlayReverse();
			} else {
				// Any direction other than Reverse is played forward.
				m_controlledTweens[i].PlayForward();
			}
		}
			


	}

	/// <summary>
	/// Should end up being called by all tweens controlled by this Main controller
	/// </summary>
	public void FinishTween() {
		// The count is not tied to specific tweens, so a tween reporting twice counts twice and
		// can end the group early.
		m_tweensFinished += 1;

		// all children are done, turn off
		if ( m_tweensFinished >= m_controlledTweens.Count ) {

			for ( int i = 0; i < m_controlledTweens.Count; i++ ) {
				m_controlledTweens[i].ResetToBeginning();
			}

			// Tweens are rewound before deactivation, so the next PlayTweens starts from the first
			// frame.
			gameObject.SetActive(false);
		}

	}

	public void ResetTweens() {
		for ( int i  = 0; i < m_controlledTweens.Count; i++ ) {
			m_controlledTweens[i].ResetToBeginning();
		}
	}


	#endregion

}
