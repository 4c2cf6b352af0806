/*
 * Shows one of a list of cookie objects over the view, choosing the one whose index matches the
 * UI's current view cookie and hiding the rest. Awake makes sure the list has at least two
 * entries. After its first call, ActivateCookie stays subscribed to CookieChanged and runs again
 * on every change. m_updateHash lets cookies turned on earlier in the same frame survive that
 * refresh, and ResetWindow rewinds any tweens and hides every cookie.
 */
using UnityEngine;
using System.Collections.Generic;

public class T_A7F99C25 : T_A67E7A0
{
	public List<GameObject> cookies;

	/// <summary>
	/// Time.time of the last ActivateCookie or ActivatePlayableCookie call; a second ActivateCookie
	/// in the same frame skips the hide-all pass.
	/// </summary>
	private float m_updateHash;
	private int COOKIE_COUNT = 2;

	public enum eCookieChoices
	{
		kNone,
		kBinoculars,
		kBinocularSwitch
	}
#region Inherited
	public override void Awake()
	{
		base.Awake();

		if (cookies == null)
		{
			cookies = new List<GameObject>();
		}

		// Pads with empty objects so indices 0 and 1 exist; with a null list both entries are new
		// placeholders.
		while (cookies.Count < COOKIE_COUNT)
		{
			cookies.Add(new GameObject());
		}
	}
	public override void Start()
	{
		base.Start();
	}
	
	public void OnDestroy()
	{
		if (T_A6E913D1.Instance != null && T_A6E913D1.Instance.m_dawnUI != null)
		{
			T_A6E913D1.Instance.m_dawnUI.CookieChanged -= ActivateCookie;
		}
	}
	
	public override void OnOpen()
	{
	    base.OnOpen();

		ActivateCookie();

		if (T_E7B3064D.Singleton.IsWindowOpen("SubtitleWindow"))
		{
			T_2F0DA2D9 subtitleWindow =  T_E7B3064D.Singleton.GetWindow<T_2F0DA2D9>("SubtitleWindow");
            if (subtitleWindow != null)
			{
			    T_E7B3064D.Singleton.BringToFront(subtitleWindow);
			}
		}
	}
#endregion
	public void ActivateCookie()
	{
		if (T_A6E913D1.Instance != null && T_A6E913D1.Instance.m_dawnUI != null)
		{
			// Removing before adding keeps this handler subscribed once, however often this method
			// runs.
			T_A6E913D1.Instance.m_dawnUI.CookieChanged -= ActivateCookie;
			T_A6E913D1.Instance.m_dawnUI.CookieChanged += ActivateCookie;
		}

		float currentTime = Time.time;

        if (currentTime != m_updateHash)
        {
			for (int i = 0; i < cookies.Count; i++)
			{
		    	cookies[i].SetActive(false);
			}
        }

        m_updateHash = currentTime;
		
		cookies[(int)T_A6E913D1.Instance.m_dawnUI.currentViewCookie].SetActive(true);
	}

	public void ActivateSubCookie(eCookieChoices cookie)
	{
		cookies[(int)cookie].SetActive(true);
	}
	
	public void ActivatePlayableCookie (eCookieChoices cookie)
	{
		m_updateHash = Time.time;
		
		T_414288A9 tweener = cookies[(int)cookie].GetComponent<T_414288A9>();

		if (tweener != null)
		{
			ActivateSubCookie(cookie);
			
			tweener.PlayTweens();
		}
	}

#region Inherited
	public override void ResetWindow()
	{
		base.ResetWindow();

        for (int i = 0; i < cookies.Count; i++)
		{
		    T_414288A9 tweener = cookies[i].GetComponent<T_414288A9>();

		    if (tweener != null)
		    {
		        tweener.ResetTweens();
		    }

		    cookies[i].SetActive(false);
		}
	}
#endregion
}
