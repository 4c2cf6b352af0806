/*
 * Drives one choice button that has a label, an input icon, an optional underline and jitter, a
 * "chosen" tween and a fade-out tween. Chosen starts the chosen tweens and a waiting coroutine on
 * T_E7B3064D.Singleton. Either the first tween's finish callback or that coroutine reaches
 * ChosenTweenFinished, which reports m_joyButton through m_tweenFinished, and the m_chosen flag
 * stops a second report. Clear empties the button and dims its icon, while FullClear also hides
 * the icon.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class T_B611E532 : T_9E2FDFCF
{
	public UISpriteAnimation m_controllerBtnAnim;

	public T_46F34931 m_jitter;

	public eInteractMenu m_joyButton;
	public T_4609CBAE m_chosenTween;
	public T_2C4BC087 m_fadeOutTween;
	public float m_disabledAlpha;

	public Action<eInteractMenu> m_tweenFinished;

	public UISprite m_underline;

	private bool m_isEmpty = false;
	private bool m_requiresEnteringInput;

	private IEnumerator m_chosenCoroutine = null;
	private bool m_chosen = false;

	/// <summary>
	/// Holds the longest duration among the chosen tweens, found in Awake. Starting at -1 means any
	/// tween replaces it, and it stays -1 when there are none.
	/// </summary>
	private float m_chosenTweenDuration = -1f;

	public override void Awake()
	{
		base.Awake();

		m_chosenTween.EnableTweens(false);
		if (m_chosenTween.m_tweens.Length > 0)
		{
			// Only the first tween's finish is watched; Highlight also checks whether that same
			// tween is enabled.
			m_chosenTween.m_tweens[0].AddOnFinished(new EventDelegate.Callback(ChosenTweenFinished));
		}

		m_fadeOutTween.EnableTween(false);

		for (int i = 0; i < m_chosenTween.m_tweens.Length; i++)
		{
			if (m_chosenTween.m_tweens[i].duration > m_chosenTweenDuration)
			{
				m_chosenTweenDuration = m_chosenTween.m_tweens[i].duration;
			}
		}

		m_controllerBtnAnim.enabled = false;
	}

	public void Setup(string label, string key, string sheet, bool showKey, bool showUnderline)
	{
		if (m_underline != null)
		{
			m_underline.gameObject.SetActive(showUnderline);
		}
		
		Setup(label, key, sheet, showKey);
	}

	public void Setup(string label, string key, string sheet, bool showKey)
	{
		base.enabled = true;
		
		m_label.text = label;
		m_label.textSheet = sheet;
		m_label.textKey = key;
		
		m_controllerBtn.alpha = 1f;
		m_controllerBtnAnim.enabled = false;
		m_requiresEnteringInput = showKey;
		
		ShowKey(true);
		Highlight(false, true);
		SetControlType();

		if (m_jitter != null)
		{
			m_jitter.enabled = true;
		}
	}

	public override void OnDisable()
	{
		m_chosenTween.ResetTweens(false);
		m_fadeOutTween.ResetTween(false);
		m_chosenTween.transform.localScale = Vector3.one;
		// Calls the base Clear rather than this class's, so the label text and enabled state
		// survive the object being disabled.
		base.Clear();
	}

	public override void SetControlType()
	{
		bool animatedSprite = false;
		// Under the mouse scheme the icon animates only when T_408CFC35.CanAnimate allows it;
		// other schemes always go through T_408CFC35.SetAnimatedSprite.
		if (m_button != eGameInput.kNone && m_updateSprite)
		{
			if (UICamera.currentScheme == UICamera.ControlScheme.Mouse)
			{
				if (T_408CFC35.CanAnimate(m_button))
				{
					m_controllerBtn.spriteName = T_408CFC35.GetSpriteName(m_button);

					if (m_resizeSprite)
					{
						m_controllerBtn.MakePixelPerfect();
					}

					m_controllerBtnAnim.namePrefix = T_408CFC35.GetSpritePrefix(m_button);
					animatedSprite = true;
				}
				else
				{
					animatedSprite = false;
					m_controllerBtn.spriteName = T_408CFC35.GetSpriteName(m_button);
				}
			}
			else
			{
				T_408CFC35.SetAnimatedSprite(m_controllerBtn, m_controllerBtnAnim, m_button, m_resizeSprite);
				animatedSprite = true;
			}
		}

		m_controllerBtnAnim.enabled = animatedSprite;

		// Alpha rule: an enabled button gets 1, a disabled one gets m_disabledAlpha, and an empty
		// one keeps the 0 that FullClear set.
		if (base.enabled)
		{
			m_controllerBtn.alpha = 1f;
		}
		else if (!m_isEmpty)
		{
			m_controllerBtn.alpha = m_disabledAlpha;
		}
	}

	/// <summary>
	/// Acts only under the mouse scheme. When the button needs entered input, the icon shows only
	/// while interact is down or held.
	/// </summary>
	public void ShowKey(bool show, bool setControlType = true)
	{
		if (T_408CFC35.CurrentScheme == UICamera.ControlScheme.Mouse)
		{
			if (setControlType && m_requiresEnteringInput)
			{
				eInputState kInteractState = T_A6E913D1.Instance.m_inputManager.GetInputState(eGameInput.kInteract, true, true, true);
				bool showKeyOrController = kInteractState == eInputState.kHeld || kInteractState == eInputState.kDown;
				m_controllerBtn.gameObject.SetActive(show && showKeyOrController);
			}
			else
			{
				m_controllerBtn.gameObject.SetActive(show);
			}
		}
	}

	public override void Highlight(bool highlighted, bool instant = false, bool force = false)
	{
		// Highlight changes are ignored while the first chosen tween is enabled, so hovering
		// cannot disturb the chosen animation.
		if (!m_chosenTween.m_tweens[0].enabled)
		{
			base.Highlight(highlighted, instant, force);
		}

		if (highlighted && m_jitter != null)
		{
			m_jitter.enabled = false;
		}
	}

	public override void ResizeFinished()
	{
		base.ResizeFinished();

		if (m_jitter != null)
		{
			// Jitter resumes only on an enabled button whose tweens are off or whose select tween
			// is not playing forward.
			m_jitter.enabled = base.enabled && (!UseTweens || m_selectTween.m_playForward == false);
		}
	}

	public void FadeOut()
	{
		if (m_jitter != null)
		{
			m_jitter.enabled = false;
		}
		m_fadeOutTween.ResetTween(true);
	}

	public override void Chosen()
	{
		base.Chosen();

		if (m_jitter != null)
		{
			m_jitter.enabled = false;
		}

		m_chosenTween.ResetTweens(true);

		m_chosen = true;
		m_chosenCoroutine = CR_WaitForChoiceTween();
		T_E7B3064D.Singleton.StartCoroutine(m_chosenCoroutine);
	}

	/// <summary>
	/// Waits the longest chosen-tween duration, then holds while the pause or journal window is
	/// open. It finishes only if the choice is still pending and the object is still active.
	/// </summary>
	public IEnumerator CR_WaitForChoiceTween()
	{
		yield return T_DAEEFD72.Seconds(m_chosenTweenDuration);

		if (m_chosen)
		{
			while (T_E7B3064D.Singleton.IsWindowOpen("PauseWindow") || T_E7B3064D.Singleton.IsWindowOpen("JournalWindow"))
			{
				yield return null;
			}

			if (gameObject.activeSelf)
			{
				ChosenTweenFinished();
			}
		}
	}

	public void ChosenTweenFinished()
	{
		// This guard makes the result report only once, even when both the tween callback and the
		// coroutine arrive.
		if (m_chosen)
		{
			m_chosen = false;
			
			if (m_chosenCoroutine != null && m_chosenCoroutine.Current != null)
			{
				StopCoroutine(m_chosenCoroutine);
			}
			// Calls the base Highlight directly, which skips this class's check on the chosen
			// tween.
			base.Highlight(false, true, false);

			if (m_jitter != null)
			{
				m_jitter.enabled = true;
			}

			if (m_tweenFinished != null)
			{
				m_tweenFinished(m_joyButton);
			}
		}
	}

	public override void Clear()
	{
		base.enabled = false;
		m_isEmpty = false;

		m_label.text = string.Empty;
		m_label.textKey = string.Empty;
		m_label.textSheet = string.Empty;

		m_controllerBtn.alpha = m_disabledAlpha;
		m_controllerBtnAnim.enabled = false;

		if (m_underline != null)
		{
			m_underline.gameObject.SetActive(false);
		}

		ResetTweens();

		base.Clear();
	}

	public override void ResetTweens()
	{
		if (m_chosenCoroutine != null && m_chosenCoroutine.Current != null)
		{
			StopCoroutine(m_chosenCoroutine);
			m_chosenCoroutine = null;
		}
		m_chosenTween.ResetTweens(false);
		m_chosenTween.transform.localScale = Vector3.one;
		m_fadeOutTween.ResetTween(false);

		if (m_jitter != null)
		{
			m_jitter.enabled = false;
		}

		base.ResetTweens();
	}

	/// <summary>
	/// Order matters: Clear resets m_isEmpty and sets the disabled alpha, so the empty flag and
	/// zero alpha must be applied after it.
	/// </summary>
	public void FullClear()
	{
		Clear();
		m_isEmpty = true;
		m_controllerBtn.alpha = 0f;
	}
}
