/// <summary>
/// Implements a selectable menu button, a floating world-space hover prompt, a relay that forwards
/// collider and pointer events to a button, and a text-message entry. The button reacts to pointer,
/// trigger or mapped-input events. On highlight it grows its scale with a select tween, pulses
/// while held, widens its box collider and calls optional callbacks. When chosen it runs m_callback
/// and plays a select sound. The hover prompt places its arrow, name and button icon by pivot, and
/// fades by camera distance and by nearness to the screen edges. The message entry picks a left or
/// right layout from the sender and grows its background by the number of wrapped text rows.
/// </summary>
public class T_9E2FDFCF : UnityEngine.MonoBehaviour 
{
	/// <summary>
	/// Label found in children by Init when left unset; it also becomes the collider size source
	/// when m_resizeCollider is on and no m_colliderSizeWidget is given.
	/// </summary>
	public UILabel m_label;
	public T_2C4BC087 m_pulseTween;
	public T_2C4BC087 m_selectTween;
	/// <summary>
	/// Mapped input that triggers Chosen from Update; a value of 0 turns off both that and the
	/// controller sprite update.
	/// </summary>
	public eGameInput m_button;
	public bool m_checkMouse;
	public UISprite m_controllerBtn;
	public bool m_resizeSprite;
	public bool m_hideOnPC;
	public UIWidget m_colliderSizeWidget;
	public System.Action<bool,T_9E2FDFCF> m_hoverCallback;
	public System.Action<bool,bool> m_highlightCallback;

	/// <summary>
	/// Current highlight state; it is only true while the component is enabled, and it picks which
	/// collider size is applied.
	/// </summary>
	protected bool m_selected;

	[UnityEngine.HideInInspector]
	public T_51AF6A60 m_menu;

	/// <summary>
	/// Guards Init so the repeated calls from Awake, OnEnable, Highlight, Clear and ResetTweens set
	/// up only once.
	/// </summary>
	protected bool m_bInitialized;

	protected UnityEngine.BoxCollider m_BoxCollider;

	protected UnityEngine.BoxCollider2D m_BoxCollider2D;

	private const float k_horizontalBorder = 10f;

	protected bool m_bUseAltTweenValues;

	public EventDelegate m_callback = new EventDelegate();
	public bool m_checkButtons = true;
	public bool m_updateSprite = true;
	public bool m_resizeCollider = true;

	protected bool m_bVisible = true;

	/// <summary>
	/// Collider size taken from the size widget, or from the collider itself; the expanded size is
	/// this plus 10 on x and y, used while selected.
	/// </summary>
	protected UnityEngine.Vector3 m_OriginalSize = default(UnityEngine.Vector3);

	protected UnityEngine.Vector3 m_ExpandedSize = default(UnityEngine.Vector3);

	protected bool m_AcceptingInput = true;

	protected bool m_UseTweens = true;

	protected float m_TweenScaleAmt = 1.1f;

	protected float m_TweenPulseAmt = 1.2f;

	protected float m_TweenPulseFrameCount = 0.5f;

	public bool Selected
	{
		get
		{
			return m_selected;
		}
	}

	public bool Active
	{
		get
		{
			return base.enabled && base.gameObject.activeSelf && m_AcceptingInput;
		}
	}

	public bool AcceptingInput
	{
		get
		{
			return m_AcceptingInput;
		}
		// Turning input off or on also clears the selection and restores the unexpanded collider
		// size, so a button that was highlighted does not stay enlarged. The colliders are enabled
		// only when input is accepted and the component is enabled.
		set
		{
			m_AcceptingInput = value;
			if (m_BoxCollider != null) {
				m_BoxCollider.enabled = (m_AcceptingInput && base.enabled);
				m_BoxCollider.size = m_OriginalSize;
			}
			if (m_BoxCollider2D != null) {
				m_BoxCollider2D.enabled = (m_AcceptingInput && base.enabled);
			}
			m_selected = false;
			// Tweens are reset only when input is turned off; turning it on leaves the current
			// scale alone.
			if (!m_AcceptingInput) {
				ResetTweens();
			}
		}
	}

	public virtual bool UseTweens
	{
		get
		{
			return m_UseTweens;
		}
		set
		{
			m_UseTweens = value;
		}
	}

	public virtual float SelectTweenTo
	{
		get
		{
			return m_TweenScaleAmt;
		}
		// Setting any of these three tween properties marks the alternate values as in use and
		// pushes the new numbers into the existing TweenScale components at once.
		set
		{
			m_TweenScaleAmt = value;
			m_bUseAltTweenValues = true;
			UpdateTweenValues();
		}
	}

	public virtual float PulseTweenTo
	{
		get
		{
			return m_TweenPulseAmt;
		}
		set
		{
			m_TweenPulseAmt = value;
			m_bUseAltTweenValues = true;
			UpdateTweenValues();
		}
	}

	public virtual float PulseTweenDuration
	{
		get
		{
			return m_TweenPulseFrameCount;
		}
		set
		{
			m_TweenPulseFrameCount = value;
			m_bUseAltTweenValues = true;
			UpdateTweenValues();
		}
	}

	public virtual void Awake()
	{
		Init();
	}

	/// <summary>
	/// Builds the default tweens when none are assigned. The select tween scales from 1 to
	/// SelectTweenTo (1.1 by default) over 0.25 s. The pulse ping-pongs from that size to
	/// PulseTweenTo (1.2) over PulseTweenDuration (0.5). The pulse starts where the select tween
	/// ends, so there is no jump when it takes over.
	/// </summary>
	public virtual void Init()
	{
		if (m_bInitialized)
		{
			return;
		}
		if (m_selectTween == null)
		{
			m_selectTween = base.gameObject.AddComponent<T_2C4BC087>();
			TweenScale selectScale = base.gameObject.AddComponent<TweenScale>();
			selectScale.duration = 0.25f;
			selectScale.from = UnityEngine.Vector3.one;
			selectScale.to = UnityEngine.Vector3.one * SelectTweenTo;
			m_selectTween.m_tween = selectScale;
		}
		if (m_pulseTween == null)
		{
			m_pulseTween = base.gameObject.AddComponent<T_2C4BC087>();
			TweenScale pulseScale = base.gameObject.AddComponent<TweenScale>();
			pulseScale.duration = PulseTweenDuration;
			pulseScale.from = UnityEngine.Vector3.one * SelectTweenTo;
			pulseScale.to = UnityEngine.Vector3.one * PulseTweenTo;
			pulseScale.style = UITweener.Style.PingPong;
			m_pulseTween.m_tween = pulseScale;
		}
		if (m_label == null)
		{
			m_label = base.gameObject.GetComponentInChildren<UILabel>();
		}
		m_BoxCollider = base.GetComponent<UnityEngine.BoxCollider>();
		m_BoxCollider2D = base.GetComponent<UnityEngine.BoxCollider2D>();
		// A label with no collider gets a trigger BoxCollider2D sized by the label, so pointer and
		// trigger events can reach the button.
		if (m_label != null)
		{
			if (m_BoxCollider2D == null && m_BoxCollider == null)
			{
				m_BoxCollider2D = base.gameObject.AddComponent<UnityEngine.BoxCollider2D>();
				m_BoxCollider2D.isTrigger = true;
				m_label.ResizeCollider();
			}
			// The label becomes the size source, and its own autoResizeBoxCollider is turned off
			// so that ResizeCollider sets the collider instead.
			if (m_resizeCollider && m_colliderSizeWidget == null)
			{
				m_colliderSizeWidget = m_label;
				m_label.autoResizeBoxCollider = false;
			}
		}
		if (m_resizeCollider && m_colliderSizeWidget != null)
		{
			// Refits the collider whenever the widget's dimensions change, and once now for the
			// current size.
			m_colliderSizeWidget.onChange += new UIWidget.OnDimensionsChanged(ResizeCollider);
			ResizeCollider();
		}
		else if (m_BoxCollider != null)
		{
			// Without a size widget the collider's authored size is kept as the base, e.g. 120x40
			// gives an expanded size of 130x50.
			m_OriginalSize = m_BoxCollider.size;
			m_ExpandedSize.x = m_OriginalSize.x + 10f;
			m_ExpandedSize.y = m_OriginalSize.y + 10f;
		}
		if (m_selectTween.m_tween != null)
		{
			// When the select tween finishes, ResizeFinished decides whether the pulse should
			// start.
			m_selectTween.m_tween.AddOnFinished(new EventDelegate.Callback(ResizeFinished));
		}
		m_selectTween.EnableTween(false);
		m_pulseTween.EnableTween(false);
		m_selected = false;
		// By this point m_pulseTween is set, so ResetTweens does not call Init again.
		ResetTweens();
		m_bInitialized = true;
	}

	/// <summary>
	/// In this class the property getters return the same fields, so both branches give the same
	/// values unless a subclass overrides the properties. The select tween always goes back to a
	/// 0.25 s tween from scale 1.
	/// </summary>
	public virtual void UpdateTweenValues()
	{
		if (m_selectTween != null)
		{
			TweenScale selectScale = m_selectTween.m_tween as TweenScale;
			selectScale.duration = 0.25f;
			selectScale.from = UnityEngine.Vector3.one;
			if (m_bUseAltTweenValues)
			{
				selectScale.to = UnityEngine.Vector3.one * m_TweenScaleAmt;
			}
			else
			{
				selectScale.to = UnityEngine.Vector3.one * SelectTweenTo;
			}
		}
		if (m_pulseTween != null)
		{
			TweenScale pulseScale = m_pulseTween.m_tween as TweenScale;
			if (m_bUseAltTweenValues)
			{
				pulseScale.duration = m_TweenPulseFrameCount;
				pulseScale.from = UnityEngine.Vector3.one * m_TweenScaleAmt;
				pulseScale.to = UnityEngine.Vector3.one * m_TweenPulseAmt;
			}
			else
			{
				pulseScale.duration = PulseTweenDuration;
				pulseScale.from = UnityEngine.Vector3.one * SelectTweenTo;
				pulseScale.to = UnityEngine.Vector3.one * PulseTweenTo;
			}
		}
	}

	public virtual void OnEnable()
	{
		Init();
		if (m_BoxCollider != null)
		{
			m_BoxCollider.enabled = (AcceptingInput && base.enabled);
		}
		if (m_BoxCollider2D != null)
		{
			m_BoxCollider2D.enabled = (AcceptingInput && base.enabled);
		}
	}

	public virtual void OnDisable()
	{
		Clear();
	}

	public virtual void Update()
	{
		// Fires only when no m_menu owns the button, a button is mapped, the callback names a
		// method, and the input reports kDown this frame.
		if (m_AcceptingInput && m_menu == null && m_button != 0 && m_callback != null && !string.IsNullOrEmpty(m_callback.methodName) && T_A6E913D1.Instance.m_inputManager.GetInputState(m_button, m_checkButtons, m_checkMouse, m_checkButtons) == eInputState.kDown)
		{
			Chosen();
		}
	}

	/// <summary>
	/// Highlight first records the old state. With force, it jumps straight to the resting state:
	/// pulsing if selected, reset to scale 1 if not. Without force, a change of state plays the
	/// select tween toward the new state. Once the grow finishes, ResizeFinished starts the pulse.
	/// Repeating "unselected" resets the select tween to its start. Repeating "selected" stops the
	/// select tween and keeps the pulse on.
	/// </summary>
	public virtual void Highlight(bool highlight, bool force = false, bool isTriggerEvent = false)
	{
		Init();
		bool selected = m_selected;
		// A disabled component never becomes selected, whatever highlight asks for.
		m_selected = (base.enabled && highlight);
		if (UseTweens)
		{
			if (force)
			{
				m_selectTween.m_playForward = !Selected;
				if (Selected)
				{
					m_selectTween.EnableTween(false);
					m_pulseTween.ResetTweenIfChangingEnabled(true);
				}
				else
				{
					m_pulseTween.ResetTween(false);
					m_selectTween.ResetTween(false);
				}
			}
			else if (Selected != selected)
			{
				m_pulseTween.ResetTweenIfChangingEnabled(false);
				m_selectTween.m_playForward = Selected;
				m_selectTween.ResetTween(true);
			}
			else if (!Selected)
			{
				m_pulseTween.ResetTweenIfChangingEnabled(false);
				m_selectTween.m_playForward = true;
				m_selectTween.ResetTween(false);
			}
			else
			{
				m_selectTween.EnableTween(false);
				m_pulseTween.ResetTweenIfChangingEnabled(true);
			}
		}
		// Only the 3D collider changes size; the 2D collider keeps its size while selected.
		if (m_BoxCollider != null)
		{
			if (Selected)
			{
				m_BoxCollider.size = m_ExpandedSize;
			}
			else
			{
				m_BoxCollider.size = m_OriginalSize;
			}
		}
		if (m_highlightCallback != null)
		{
			m_highlightCallback(Selected, isTriggerEvent);
		}
	}

	public virtual void ResizeFinished()
	{
		// Runs both after the grow and after the shrink. Only a forward play (grow) may turn the
		// pulse on, and only if the button is still selected.
		if (UseTweens && m_selectTween.m_playForward)
		{
			m_pulseTween.ResetTweenIfChangingEnabled(Selected);
		}
	}

	/// <summary>
	/// The callback and tween stop run only while input is accepted. The select sound plays
	/// whenever T_E8819104.Singleton exists. With an m_menu set, the tweens are left running.
	/// </summary>
	public virtual void Chosen()
	{
		if (m_AcceptingInput)
		{
			if (m_menu == null && UseTweens)
			{
				m_selectTween.EnableTween(false);
				m_pulseTween.EnableTween(false);
			}
			if (m_callback != null)
			{
				m_callback.Execute();
			}
		}
		if (T_E8819104.Singleton != null)
		{
			T_E8819104.Singleton.Play(T_408CFC35.GetCurrentSelectSound(), 0L, -1f, false);
		}
	}

	public virtual void OnTriggerEnter2D(UnityEngine.Collider2D other)
	{
		if (other.gameObject.activeSelf)
		{
			Highlight(true, false, true);
		}
	}

	public virtual void OnTriggerStay2D(UnityEngine.Collider2D other)
	{
		// Re-highlights only when not already selected, so a stay event restores a highlight that
		// something else cleared while the other collider is still inside.
		if (other.gameObject.activeSelf && !Selected)
		{
			Highlight(true, false, true);
		}
	}

	public virtual void OnTriggerExit2D(UnityEngine.Collider2D other)
	{
		// Unhighlights on exit even when the other object is inactive.
		Highlight(false, false, true);
	}

	public virtual void OnHover(bool over)
	{
		// With an m_menu assigned the hover does not change the highlight, but m_hoverCallback
		// still fires.
		if (m_menu == null)
		{
			Highlight(over, false, true);
		}
		if (m_hoverCallback != null)
		{
			m_hoverCallback(over, this);
		}
	}

	public virtual void OnClick()
	{
		Chosen();
	}

	/// <summary>
	/// Works only with a 3D BoxCollider. The collider takes the widget's width and height and is
	/// centred on the widget's middle rather than its pivot. It is skipped when the size is
	/// unchanged, so m_OriginalSize also serves as the last applied size.
	/// </summary>
	public virtual void ResizeCollider()
	{
		if (m_resizeCollider && m_colliderSizeWidget != null && m_BoxCollider != null)
		{
			UIWidget sizeWidget = m_colliderSizeWidget;
			// A label that has a LocalizedLabel is measured through that widget instead.
			if (m_colliderSizeWidget == m_label && m_label.LocalizedLabel != null)
			{
				sizeWidget = m_label.LocalizedLabel;
			}
			if (sizeWidget.width != m_OriginalSize.x || sizeWidget.height != m_OriginalSize.y)
			{
				UnityEngine.Vector3 centerPos = m_colliderSizeWidget.transform.localPosition;
				// A widget on this same object has a localPosition relative to the parent, so the
				// offset starts from zero instead.
				if (base.gameObject == m_colliderSizeWidget.gameObject)
				{
					centerPos = UnityEngine.Vector3.zero;
				}
				// Example: a TopLeft widget of 200x40 at local (5,0) puts the center at (105,-20).
				// Pivots not listed leave the center unchanged.
				switch (sizeWidget.pivot)
				{
				case UIWidget.Pivot.Bottom:
					m_BoxCollider.center = new UnityEngine.Vector3(centerPos.x, centerPos.y + (float)sizeWidget.height * 0.5f);
					break;
				case UIWidget.Pivot.BottomLeft:
					m_BoxCollider.center = new UnityEngine.Vector3(centerPos.x + (float)sizeWidget.width * 0.5f, centerPos.y + (float)sizeWidget.height * 0.5f);
					break;
				case UIWidget.Pivot.BottomRight:
					m_BoxCollider.center = new UnityEngine.Vector3(centerPos.x - (float)sizeWidget.width * 0.5f, centerPos.y + (float)sizeWidget.height * 0.5f);
					break;
				case UIWidget.Pivot.Center:
					m_BoxCollider.center = new UnityEngine.Vector3(centerPos.x, centerPos.y);
					break;
				case UIWidget.Pivot.Left:
					m_BoxCollider.center = new UnityEngine.Vector3(centerPos.x + (float)sizeWidget.width * 0.5f, centerPos.y);
					break;
				case UIWidget.Pivot.Right:
					m_BoxCollider.center = new UnityEngine.Vector3(centerPos.x - (float)sizeWidget.width * 0.5f, centerPos.y);
					break;
				case UIWidget.Pivot.Top:
					m_BoxCollider.center = new UnityEngine.Vector3(centerPos.x, centerPos.y - (float)sizeWidget.height * 0.5f);
					break;
				case UIWidget.Pivot.TopLeft:
					m_BoxCollider.center = new UnityEngine.Vector3(centerPos.x + (float)sizeWidget.width * 0.5f, centerPos.y - (float)sizeWidget.height * 0.5f);
					break;
				case UIWidget.Pivot.TopRight:
					m_BoxCollider.center = new UnityEngine.Vector3(centerPos.x - (float)sizeWidget.width * 0.5f, centerPos.y - (float)sizeWidget.height * 0.5f);
					break;
				}
				m_OriginalSize = new UnityEngine.Vector3((float)sizeWidget.width, (float)sizeWidget.height);
				m_ExpandedSize.x = m_OriginalSize.x + 10f;
				m_ExpandedSize.y = m_OriginalSize.y + 10f;
				// The new size applies at once, expanded if the button is selected now.
				if (m_selected)
				{
					m_BoxCollider.size = m_ExpandedSize;
				}
				else
				{
					m_BoxCollider.size = m_OriginalSize;
				}
			}
		}
	}

	/// <summary>
	/// Used on disable: drops the selection, resets the tweens and turns off both colliders.
	/// OnEnable turns them back on through AcceptingInput.
	/// </summary>
	public virtual void Clear()
	{
		Init();
		m_selected = false;
		ResetTweens();
		if (m_BoxCollider != null)
		{
			m_BoxCollider.enabled = false;
			m_BoxCollider.size = m_OriginalSize;
		}
		if (m_BoxCollider2D != null)
		{
			m_BoxCollider2D.enabled = false;
		}
	}

	public virtual void ResetTweens()
	{
		// Lets ResetTweens run before Awake has set up the tweens.
		if (m_pulseTween == null)
		{
			Init();
		}
		if (UseTweens)
		{
			m_pulseTween.ResetTween(false);
			m_selectTween.m_playForward = true;
			m_selectTween.ResetTween(false);
		}
	}

	public virtual void SetVisible(bool visible)
	{
		m_bVisible = visible;
		SetControlType();
	}

	/// <summary>
	/// The object is shown only when SetVisible allows it and, for m_hideOnPC buttons, only under
	/// the controller scheme. The controller icon is hidden by alpha rather than deactivated.
	/// </summary>
	public virtual void SetControlType()
	{
		bool active = T_408CFC35.CurrentScheme == UICamera.ControlScheme.Controller;
		base.gameObject.SetActive(m_bVisible && (!m_hideOnPC || active));
		if (m_controllerBtn != null)
		{
			if (active)
			{
				m_controllerBtn.alpha = 1f;
			}
			else
			{
				m_controllerBtn.alpha = 0f;
			}
			if (active && m_button != 0 && m_updateSprite)
			{
				T_408CFC35.SetSprite(m_controllerBtn, m_button, m_resizeSprite);
			}
		}
	}
}
/// <summary>
/// World-space prompt anchored to a hover object. Initialize positions it, and each Update
/// multiplies a distance fade by a screen-edge fade.
/// </summary>
public class T_A0A6EA62 : UnityEngine.MonoBehaviour
{
	public UIWidget m_widget;
	public T_2D9F19A8 m_anchor;
	public UILabel m_name;
	public T_46F34931 m_nameJitter;
	public UISprite m_arrow;
	public UnityEngine.Vector2 m_offset;
	public UnityEngine.Vector2 m_btnOffset;
	public UISprite m_buttonSprite;
	public UISpriteAnimation m_buttonSpriteAnim;
	public eGameInput m_button;
	public T_4609CBAE m_chosenTween;
	public bool m_UseFade = true;

	private float m_MaxDistToDraw;

	private float m_DistFadeFactor;

	private UnityEngine.GameObject m_hoverObj;

	/// <summary>
	/// Screen-edge fade from CheckOnScreen, 1 when well inside the view; the x and y edge factors
	/// are multiplied together.
	/// </summary>
	private float m_EdgeFadeFactor = 1f;

	private static float MIN_DIST_TO_START_FADE= 0.5f;

	private static float SCREEN_PERCENT_FOR_FADE = 0.1f;

	public void Awake()
	{
		// The chosen tween starts off. The end of its first tween turns the name jitter back on
		// after Chosen paused it.
		m_chosenTween.EnableTweens(false);
		if (m_chosenTween.m_tweens.Length > 0)
		{
			m_chosenTween.m_tweens[0].AddOnFinished(new EventDelegate.Callback(ChosenTweenFinished));
		}
		// The button icon is refreshed whenever the control scheme changes; OnDestroy removes the
		// same handler.
		UICamera.onSchemeChange += new UICamera.OnSchemeChange(UpdateSprite);
	}

	private void OnDestroy()
	{
		UICamera.onSchemeChange -= new UICamera.OnSchemeChange(UpdateSprite);
	}

	/// <summary>
	/// The arrow is rotated by the pivot, and the name and button icon are pushed away from it by
	/// the arrow size plus their offsets. Example for kTopLeft with a 20x20 arrow and offset (5,5):
	/// rotate 90 degrees and move the name by (+25,-25). Pivots not listed only zero the arrow's x
	/// and y rotation.
	/// </summary>
	public void Initialize(UnityEngine.GameObject hoverObj, string name, string nameKey, eUIPivot hoverWidgetPivot)
	{
		m_hoverObj = hoverObj;
		m_anchor.m_anchorObj = hoverObj;
		m_name.text = name;
		m_name.textKey = nameKey;
		m_name.textSheet = string.Empty;
		UpdateSprite();
		UnityEngine.Vector3 localEulerAngles = m_arrow.transform.localEulerAngles;
		localEulerAngles.x = 0f;
		localEulerAngles.y = 0f;
		UnityEngine.Vector3 localPosition = m_arrow.transform.localPosition;
		// The icon position starts from the arrow's local position, so m_btnOffset is measured
		// from the arrow.
		UnityEngine.Vector3 buttonPosition = m_arrow.transform.localPosition;
		switch (hoverWidgetPivot)
		{
		case eUIPivot.kTopLeft:
			localEulerAngles.z = 90f;
			localPosition.x = localPosition.x + ((float)m_arrow.width + m_offset.x);
			localPosition.y = localPosition.y + ((float)(-(float)m_arrow.height) - m_offset.y);
			buttonPosition.x = buttonPosition.x + ((float)m_arrow.width + m_btnOffset.x);
			buttonPosition.y = buttonPosition.y + ((float)(-(float)m_arrow.height) - m_btnOffset.y);
			break;
		case eUIPivot.kTopRight:
			localEulerAngles.z = 0f;
			localPosition.x = localPosition.x + ((float)(-(float)m_arrow.width) - m_offset.x);
			localPosition.y = localPosition.y + ((float)(-(float)m_arrow.height) - m_offset.y);
			buttonPosition.x = buttonPosition.x + ((float)(-(float)m_arrow.width) - m_btnOffset.x);
			buttonPosition.y = buttonPosition.y + ((float)(-(float)m_arrow.height) - m_btnOffset.y);
			break;
		case eUIPivot.kBottomLeft:
			localEulerAngles.z = 180f;
			localPosition.x = localPosition.x + ((float)m_arrow.width + m_offset.x);
			localPosition.y = localPosition.y + ((float)m_arrow.height + m_offset.y);
			buttonPosition.x = buttonPosition.x + ((float)m_arrow.width + m_btnOffset.x);
			buttonPosition.y = buttonPosition.y + ((float)m_arrow.height + m_btnOffset.y);
			break;
		case eUIPivot.kBottomRight:
			localEulerAngles.z = 270f;
			localPosition.x = localPosition.x + ((float)(-(float)m_arrow.width) - m_offset.x);
			localPosition.y = localPosition.y + ((float)m_arrow.height + m_offset.y);
			buttonPosition.x = buttonPosition.x + ((float)(-(float)m_arrow.width) - m_btnOffset.x);
			buttonPosition.y = buttonPosition.y + ((float)m_arrow.height + m_btnOffset.y);
			break;
		}
		m_arrow.transform.localEulerAngles = localEulerAngles;
		m_buttonSprite.transform.localPosition = buttonPosition;
		m_nameJitter.SetPosition(localPosition);
		m_anchor.UpdatePosition();
		ResetAlpha();
	}

	public void UpdateSprite()
	{
		// Under mouse control a static sprite is used when the input cannot be animated, with the
		// animator turned off. Other schemes always go through SetAnimatedSprite.
		if (UICamera.currentScheme == UICamera.ControlScheme.Mouse)
		{
			if (T_408CFC35.CanAnimate(m_button))
			{
				m_buttonSpriteAnim.enabled = true;
				T_408CFC35.SetAnimatedSprite(m_buttonSprite, m_buttonSpriteAnim, m_button, false);
			}
			else
			{
				m_buttonSprite.spriteName = T_408CFC35.GetSpriteName(m_button);
				m_buttonSpriteAnim.enabled = false;
			}
		}
		else
		{
			T_408CFC35.SetAnimatedSprite(m_buttonSprite, m_buttonSpriteAnim, m_button, false);
		}
	}

	/// <summary>
	/// Fade range = hover sphere radius + character capsule radius + camera follow distance. The
	/// prompt starts invisible and appears as Update raises the factors. A hover object without a
	/// SphereCollider turns fading off, and it stays off until m_UseFade is set again.
	/// </summary>
	public void ResetAlpha()
	{
		if (T_34182F31.main != null && m_UseFade)
		{
			UnityEngine.CapsuleCollider capsuleCollider = T_A6E913D1.Instance.m_mainCharacter.gameObject.GetComponent<UnityEngine.Collider>() as UnityEngine.CapsuleCollider;
			UnityEngine.SphereCollider sphereCollider = m_hoverObj.GetComponent<UnityEngine.Collider>() as UnityEngine.SphereCollider;
			if (sphereCollider != null)
			{
				m_MaxDistToDraw = sphereCollider.radius + capsuleCollider.radius + T_A6E913D1.Instance.m_followCamera.m_followDist;
				m_widget.alpha = 0f;
				m_DistFadeFactor = 0f;
				m_EdgeFadeFactor = 1f;
			}
			else
			{
				m_UseFade = false;
			}
		}
	}

	public void Update()
	{
		// A cleared prompt (see ClearHoverObject) has no anchor and keeps its last alpha.
		if (m_anchor.m_anchorObj == null)
		{
			return;
		}
		if (m_UseFade)
		{
			CheckOnScreen();
			if (!T_F8FE3E1C.s_isFreeLook)
			{
				// Lerp clamps to 0..1, so the fade covers the last 0.5 units inside the range.
				// Example: range 6 and distance 5.8 give 0.2/0.5 = 0.4; distance 5.5 or less gives
				// 1.
				m_DistFadeFactor = UnityEngine.Mathf.Lerp(0f, 1f, (m_MaxDistToDraw - UnityEngine.Vector3.Distance(base.transform.position, T_34182F31.main.transform.position)) / MIN_DIST_TO_START_FADE);
			}
			else
			{
				m_DistFadeFactor = 1f;
			}
			m_widget.alpha = m_EdgeFadeFactor * m_DistFadeFactor;
			// Values below 0.03 snap to fully transparent.
			if (m_widget.alpha < 0.03f)
			{
				m_widget.alpha = 0f;
			}
		}
		else
		{
			m_widget.alpha = 1f;
		}
	}

	public void Chosen()
	{
		if (m_nameJitter != null)
		{
			m_nameJitter.enabled = false;
		}
		m_chosenTween.ResetTweens(true);
	}

	public void ChosenTweenFinished()
	{
		if (m_nameJitter != null)
		{
			m_nameJitter.enabled = true;
		}
	}

	/// <summary>
	/// Off-screen or exactly on an edge returns false and leaves the previous edge factor. Example:
	/// width 1920 gives a 192-pixel border, so x = 96 gives 0.5. The y factor is then multiplied in
	/// using 10% of the height.
	/// </summary>
	public bool CheckOnScreen()
	{
		UnityEngine.Vector3 screenPos = T_34182F31.main.WorldToScreenPoint(m_anchor.m_anchorObj.transform.position);
		if (screenPos.x > 0f && screenPos.y > 0f && screenPos.x < (float)T_34182F31.main.pixelWidth && screenPos.y < (float)T_34182F31.main.pixelHeight)
		{
			float fadeBorder = (float)T_34182F31.main.pixelWidth * SCREEN_PERCENT_FOR_FADE;
			if (screenPos.x < fadeBorder)
			{
				m_EdgeFadeFactor = UnityEngine.Mathf.Lerp(0f, 1f, screenPos.x / fadeBorder);
			}
			else if (screenPos.x > (float)T_34182F31.main.pixelWidth - fadeBorder)
			{
				m_EdgeFadeFactor = UnityEngine.Mathf.Lerp(0f, 1f, ((float)T_34182F31.main.pixelWidth - screenPos.x) / fadeBorder);
			}
			else
			{
				m_EdgeFadeFactor = 1f;
			}
			fadeBorder = (float)T_34182F31.main.pixelHeight * SCREEN_PERCENT_FOR_FADE;
			if (screenPos.y < fadeBorder)
			{
				m_EdgeFadeFactor *= UnityEngine.Mathf.Lerp(0f, 1f, screenPos.y / fadeBorder);
			}
			else if (screenPos.y > (float)T_34182F31.main.pixelHeight - fadeBorder)
			{
				m_EdgeFadeFactor *= UnityEngine.Mathf.Lerp(0f, 1f, ((float)T_34182F31.main.pixelHeight - screenPos.y) / fadeBorder);
			}
			return true;
		}
		return false;
	}

	/// <summary>
	/// Detaches the prompt, hides it and returns the chosen tween to its start at normal scale.
	/// </summary>
	public void ClearHoverObject()
	{
		m_hoverObj = null;
		m_anchor.m_anchorObj = null;
		m_widget.alpha = 0f;
		m_MaxDistToDraw = 0f;
		m_chosenTween.ResetTweens(false);
		m_chosenTween.transform.localScale = UnityEngine.Vector3.one;
	}
}
/// <summary>
/// Forwards trigger, hover and click events from its own object to m_remoteTarget, so a separate
/// collider can drive that button.
/// </summary>
public class T_A63B75AD : UnityEngine.MonoBehaviour
{
	public T_9E2FDFCF m_remoteTarget;

	public virtual void OnTriggerEnter2D(UnityEngine.Collider2D other)
	{
		m_remoteTarget.OnTriggerEnter2D(other);
	}

	public virtual void OnTriggerStay2D(UnityEngine.Collider2D other)
	{
		m_remoteTarget.OnTriggerStay2D(other);
	}

	public virtual void OnTriggerExit2D(UnityEngine.Collider2D other)
	{
		m_remoteTarget.OnTriggerExit2D(other);
	}

	public virtual void OnHover(bool isOver)
	{
		m_remoteTarget.OnHover(isOver);
	}

	public virtual void OnClick()
	{
		m_remoteTarget.OnClick();
	}
}
/// <summary>
/// One message row, laid out from a message object whose sender picks the left or right style.
/// </summary>
public class T_AD5CB3F7 : T_C714B4A0
{
	public UISprite m_contactPic;
	public UILabel m_contactName;
	public UILabel m_messageLabel;
	public UILabel m_timeStamp;
	public UISprite m_background;
	public UISprite m_backgroundLine;
	public T_4609CBAE m_tween;

	private ALRALIA.T_200B34A4 m_message;

	private const int MIN_BACKGROUND_HEIGHT = 211;

	/// <summary>
	/// Extra background height for each wrapped row past the second.
	/// </summary>
	private const int NEXT_LINE_ADD_HEIGHT = 41;

	private static UnityEngine.Vector2 TEXT_FORMAT_LEFT_PIC_POS = new UnityEngine.Vector2(505f, -14f);

	private static UnityEngine.Vector2 TEXT_FORMAT_LEFT_NAME_POS = new UnityEngine.Vector2(20f, -43f);

	private static UnityEngine.Vector2 TEXT_FORMAT_LEFT_MSG_POS = new UnityEngine.Vector2(20f, -67f);

	private static UnityEngine.Vector2 TEXT_FORMAT_LEFT_TIME_POS = new UnityEngine.Vector2(484f, -43f);

	private static string TEXT_FORMAT_LEFT_BACKGROUND = "text_box_outline";

	private static UnityEngine.Vector2 TEXT_FORMAT_RIGHT_PIC_POS = new UnityEngine.Vector2(22f, -14f);

	private static UnityEngine.Vector2 TEXT_FORMAT_RIGHT_NAME_POS = new UnityEngine.Vector2(146f, -43f);

	private static UnityEngine.Vector2 TEXT_FORMAT_RIGHT_MSG_POS = new UnityEngine.Vector2(145f, -66f);

	private static UnityEngine.Vector2 TEXT_FORMAT_RIGHT_TIME_POS = new UnityEngine.Vector2(607f, -43f);

	private static string TEXT_FORMAT_RIGHT_BACKGROUND = "text_box_solid";

	/// <summary>
	/// Returns null before Setup or after Release.
	/// </summary>
	public string sender
	{
		get
		{
			if (m_message != null)
			{
				return m_message.sender;
			}
			return null;
		}
	}

	public void Awake()
	{
		m_tween.EnableTweens(false);
	}

	public void Setup(ALRALIA.T_200B34A4 message, int size, bool forceTweenReset = false)
	{
		m_message = message;
		m_contactPic.spriteName = T_408CFC35.GetContactSprite(message.sender);
		// The time stamp comes from the message's child of type T_8B65263E. Without one, both text
		// and key are cleared so reused rows show no stale time.
		ALRALIA.T_8B65263E timeStampAction = message.GetChild(typeof(ALRALIA.T_8B65263E)) as ALRALIA.T_8B65263E;
		if (timeStampAction != null)
		{
			m_timeStamp.text = timeStampAction.actionText;
			m_timeStamp.textKey = timeStampAction.localizationKey;
		}
		else
		{
			m_timeStamp.text = string.Empty;
			m_timeStamp.textKey = string.Empty;
		}
		// A case-insensitive match against either of two fixed sender names gives the left layout,
		// the outline background, the separator line and a "me" contact name. Any other sender is
		// looked up as a localization key.
		if (m_message.sender.ToLower().Equals("chloe") || m_message.sender.ToUpper().Equals("SMS_CHARACTER_CHLOE"))
		{
			m_contactName.text = string.Format("{0}: {1}", T_A7F32A9D.Get("JOURNAL_CODE_SMS_FROM"), T_A7F32A9D.Get("JOURNAL_CODE_SMS_ME"));
			m_contactPic.transform.localPosition = TEXT_FORMAT_LEFT_PIC_POS;
			m_contactName.transform.localPosition = TEXT_FORMAT_LEFT_NAME_POS;
			m_messageLabel.transform.localPosition = TEXT_FORMAT_LEFT_MSG_POS;
			m_timeStamp.transform.localPosition = TEXT_FORMAT_LEFT_TIME_POS;
			m_background.spriteName = TEXT_FORMAT_LEFT_BACKGROUND;
			m_backgroundLine.gameObject.SetActive(true);
		}
		else
		{
			m_contactName.text = string.Format("{0}: {1}", T_A7F32A9D.Get("JOURNAL_CODE_SMS_FROM"), T_A7F32A9D.Get(message.sender));
			m_contactPic.transform.localPosition = TEXT_FORMAT_RIGHT_PIC_POS;
			m_contactName.transform.localPosition = TEXT_FORMAT_RIGHT_NAME_POS;
			m_messageLabel.transform.localPosition = TEXT_FORMAT_RIGHT_MSG_POS;
			m_timeStamp.transform.localPosition = TEXT_FORMAT_RIGHT_TIME_POS;
			m_background.spriteName = TEXT_FORMAT_RIGHT_BACKGROUND;
			m_backgroundLine.gameObject.SetActive(false);
		}
		ShowFullMessage();
		// By default the tweens are frozen halfway; with forceTweenReset they replay from the
		// start.
		if (!forceTweenReset)
		{
			SetTweenFactor(0.5f, false);
		}
		else
		{
			m_tween.ResetTweens(true);
		}
	}

	public void ShowMinBG()
	{
		m_background.height = 211;
	}

	/// <summary>
	/// Text and key are both set from the content, then wrapped to count rows. Example: 4 rows give
	/// 211 + 2*41 = 293; 2 rows or fewer keep 211.
	/// </summary>
	public void ShowFullMessage()
	{
		m_messageLabel.text = m_message.content;
		m_messageLabel.textKey = m_message.content;
		m_messageLabel.UpdateIdolNguiText();
		int numberRows;
		string wrappedText = string.Empty;
		NGUIText.WrapText(m_messageLabel.text, ref wrappedText, out numberRows, false);
		if (numberRows > 2)
		{
			m_background.height = 211 + (int)((float)(numberRows - 2) * 41f);
		}
		else
		{
			m_background.height = 211;
		}
	}

	public void SetTweenFactor(float tweenFactor, bool playForward)
	{
		for (int i = 0; i < m_tween.m_tweens.Length; i++)
		{
			m_tween.m_tweens[i].tweenFactor = tweenFactor;
			if (playForward)
			{
				m_tween.m_tweens[i].PlayForward();
			}
			else
			{
				// Sampling and then disabling holds the pose at the given factor without animating
				// further.
				m_tween.m_tweens[i].Sample(tweenFactor, false);
				m_tween.m_tweens[i].enabled = false;
			}
		}
	}

	public override void Release()
	{
		// The message is dropped before the base release, so sender reads null afterward.
		m_message = null;
		base.Release();
	}
}
