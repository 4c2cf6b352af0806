/*
 * Plays the MovieTexture on this renderer's material whenever the main timeline is in a mode other
 * than scrub and the game isn't paused. Alt with V, read from Unity input or
 * T_7642E9D5.s_instance, stops it.
 */
using UnityEngine;

public class T_BD73AAED : MonoBehaviour
{
	private Renderer m_renderer;
	private MovieTexture m_movie;

	// Use this for initialization
	private void Start()
	{
		m_renderer = GetComponent<Renderer>();
		if (m_renderer != null)
		{
			// The cast throws if the main texture is a different texture type.
			m_movie = (MovieTexture)m_renderer.material.mainTexture;
		}
	}
	
	private void Update()
	{
		if ( m_movie != null)
		{
			bool altKeyDown = Input.GetKey ( KeyCode.LeftAlt) || Input.GetKey (KeyCode.RightAlt) || T_7642E9D5.s_instance.GetKey(KeyCode.LeftAlt) || T_7642E9D5.s_instance.GetKey(KeyCode.RightAlt);
			bool vKeyDown = Input.GetKeyDown ( KeyCode.V) || T_7642E9D5.s_instance.GetKeyDown(KeyCode.V);
			
			// V going down while Alt is held.
			if ( altKeyDown && vKeyDown)
			{
				if(m_movie != null && m_movie.isPlaying)
					m_movie.Stop ();
			}
			else if ( TheGame.Instance != null && TheGame.Instance.Paused == false)
			{
				T_156BDACC timeline = T_14474339.GetTimeline( null);
				if ( timeline != null && timeline.IsMainTimeline())
				{
					// Scrub mode only stops the movie from being started; a movie that is already
					// playing isn't stopped here.
					bool isPlaying = (timeline.CurrentPlayMode != TimelineMode.kScrub)? true: false;
					
					if ( isPlaying && m_movie.isPlaying == false)
					{
						m_movie.Play();
					}
				}
			}
		}
	}
}
