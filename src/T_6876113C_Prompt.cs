/*
 * Drives a four-choice interaction prompt that shows either a mouse/key hint sprite or per-choice
 * key glyphs, depending on the control scheme and the state of the interact input. Each frame
 * Update reads the interact input from the shared input manager and then opens, continues or ends
 * an interaction. It maps the four direction inputs through CheckInput to ButtonPressed, or
 * resolves a hovered choice through CheckChoices. A picked entry fires m_choiceMadeCallback and
 * fades the others; when its tween finishes, the entry calls ChoiceDoneTweening, which deactivates
 * the prompt and then fires m_choiceDoneCallback. The static T_408CFC35.s_inHotspotRange flag is
 * shared state that StartInteracting sets and that reverts, OnDisable and completion clear.
 */
using UnityEngine;
using System;

public class T_6876113C : MonoBehaviour
{
	/// <summary>
	/// Width given to the mouse hint sprite by SetSpriteType; every DisplayMouse branch uses it.
	/// </summary>
	private const int kMouseDimension = 120;
	/// <summary>
	/// Size applied to each child T_FDED5A59 key label for keyboard bindings; in the non-animated
	/// path Mouse1 gets 100 instead.
	/// </summary>
	private const int kKeyDimension = 60;

	/// <summary>
	/// True while a mouse-driven interaction stays open without the interact input being held. It
	/// is set only on a press under MouseState.Mouse and cleared by Deactivate. While it is set,
	/// Update keeps routing frames into the held branch and SetControlType hides the mouse hint.
	/// </summary>
	private bool m_inStaticInteract = false;

	public GameObject m_mouse;

	public UISprite m_mouseSprite = null;
	public UISprite m_selector = null;
	public T_A9FFC398 m_mouseCursor = null;

	/// <summary>
	/// When false, Update skips the press/hold/release flow and simply polls the four direction
	/// inputs every frame.
	/// </summary>
	public bool m_reqMouseClick = false;
	/// <summary>
	/// Blocks all four direction inputs in CheckInput while true; direct calls to CheckChoices or
	/// ButtonPressed are not gated by it.
	/// </summary>
	public bool freezeSelection = false;
	/// <summary>
	/// Index order must match eInteractMenu values, because ButtonPressed indexes by (int)choice
	/// and CheckChoices casts the index back. Every slot must be assigned before Awake, which
	/// dereferences each one.
	/// </summary>
	public T_B611E532[] m_choices = new T_B611E532[4];

	/// <summary>
	/// Invoked with the choice as soon as it is picked; in ButtonPressed, its presence also marks
	/// the prompt as owning the modal state.
	/// </summary>
	public System.Action<eInteractMenu> m_choiceMadeCallback;
	/// <summary>
	/// Invoked after the chosen entry's tween ends and the prompt has been deactivated; if null,
	/// ChoiceDoneTweening does nothing.
	/// </summary>
	public System.Action<eInteractMenu> m_choiceDoneCallback;
	public System.Action m_checkOptions;

	public void Awake()
	{
		// The selector starts hidden; only StartInteracting or SetControlType turn it on.
		m_selector.gameObject.SetActive(false);

		// Subscribed here and removed in OnDestroy, so the handler stays registered on
		// the scheme-change event for the lifetime of this object.
		UICamera.onSchemeChange += SetControlType;
		// Applied once now so the visuals match the scheme before any scheme-change event arrives.
		SetControlType();

		for (int i = 0; i < m_choices.Length; ++i)
		{
			// Each choice reports its finished chosen tween back here, and that report is what
			// ends a completed interaction.
			m_choices[i].m_tweenFinished = ChoiceDoneTweening;
		}
	}

	public void OnEnable()
	{
		// Re-applied on every enable so the visuals reflect the input state at the moment the
		// prompt reappears.
		SetControlType();
	}

	public void OnDisable()
	{
		// Clears the shared hotspot flag so a hidden prompt does not leave it set.
		T_408CFC35.s_inHotspotRange = false;
	}

	private void OnDestroy()
	{
		UICamera.onSchemeChange -= SetControlType;
	}

	/// <summary>
	/// Recomputes which hint visuals show for the current scheme, then resets every choice and
	/// toggles its key glyph. Under the mouse scheme, showKey is derived after DisplayMouse so it
	/// reads the sprite state just set. Under Controller and any other scheme, it stays true.
	/// </summary>
	public void SetControlType()
	{
		bool showKey = true;

		switch(T_408CFC35.CurrentScheme)
		{
			case UICamera.ControlScheme.Mouse:
				// The mouse hint shows only if a click is required, no static interaction is open,
				// and the prompt is either out of hotspot range or interact is idle or just
				// released. For example, in range with interact held, the hint hides.
				eInputState _interactInputEvent = T_A6E913D1.Instance.m_inputManager.GetInputState(eGameInput.kInteract);

				DisplayMouse(
					m_reqMouseClick && 
					(
						!T_408CFC35.s_inHotspotRange ||
	
						_interactInputEvent == eInputState.kNone ||
						_interactInputEvent == eInputState.kUp
					) &&
	
					!m_inStaticInteract
				);
	
				// The selector shows for non-controller control states when an interaction is open
				// or interact is held.
				m_selector.gameObject.SetActive(
					T_408CFC35.s_currentControlState != UICamera.MouseState.Controller &&
	
					(
						m_inStaticInteract ||
						_interactInputEvent == eInputState.kHeld
					)
				);

				m_mouse.gameObject.SetActive(m_reqMouseClick);
	
				// Keys show when no click is required or when the mouse hint ended up hidden, so
				// the keys and the mouse hint are never both shown here.
				showKey = (!m_reqMouseClick) || (!m_mouseSprite.gameObject.activeSelf);
				break;
			case UICamera.ControlScheme.Controller:
				m_mouse.gameObject.SetActive(false);
				
				break;
		}
				
		
		for (int i = 0; i < m_choices.Length; ++i)
		{
			// Set Defaults.
			m_choices[i].SetControlType();

			// Show Keys.
			m_choices[i].ShowKey(showKey);
		}
	}

	protected bool _interactAcceptingInput = true;
	/// <summary>
	/// Gates Update and ButtonPressed, and forwards the flag to every choice.
	/// </summary>
	public void UpdateAcceptingInput(bool acceptInput)
	{
		_interactAcceptingInput = acceptInput;

		for (int i = 0; i < m_choices.Length; ++i)
		{
			// Show Keys.
			m_choices[i].AcceptingInput = acceptInput;
		}
	}

	public void Update()
	{
		// bail if we're blocking input.
		if (T_A6E913D1.Instance.m_gameModeManager.blockInput ||
			!_interactAcceptingInput) return;

		if (m_reqMouseClick)
		{
			// EXIT
			if (Input.GetKeyDown(KeyCode.Escape))
			{
				// Escape reverts fully, including the hotspot flag; the rest of this frame's input
				// handling still runs afterwards.
				Deactivate(true);
			}
			
			// Start Interact Update.
			eInputState _staticInteractInputEvent = T_A6E913D1.Instance.m_inputManager.GetInputState(eGameInput.kInteract);

			// A fresh press while a static interaction is already open and no choice is selected
			// closes it; otherwise the press opens a new interaction.
			if (_staticInteractInputEvent == eInputState.kDown)
			{
				// See if this is a previous deactivation.
				if (m_inStaticInteract && !CheckChoices())
				{
					Deactivate(false);
				}
				else
				{
					// Only mouse control enters a static interaction.
					m_inStaticInteract = (T_408CFC35.s_currentControlState == UICamera.MouseState.Mouse);
					
					// Disable Camera Control for a static interaction.
					if (m_inStaticInteract)
					{
						// Camera interaction is blocked and the game mode debug flag raised for
						// the duration. Deactivate undoes both, the latter only when no picked
						// choice owns the prompt.
						T_A6E913D1.Instance.m_followCamera.m_isInteractionBlocked = true;
						T_A6E913D1.Instance.m_gameModeManager.isDebug = true;
					}
					
					// Make Sure The Camera Isn't Moving.
					T_A6E913D1.Instance.m_followCamera.Halt();
					
					// Cursor settings differ by control state. Mouse uses relative movement with
					// radius 0 and a gradient selector; Cursor uses radius 150 without the
					// gradient; Controller leaves them unchanged.
					if (T_408CFC35.s_currentControlState == UICamera.MouseState.Mouse)
					{
						m_mouseCursor.m_relative = true;
						m_mouseCursor.m_radius = 0.0f;

						m_selector.applyGradient = true;
					}
					else if (T_408CFC35.s_currentControlState == UICamera.MouseState.Cursor)
					{
						m_mouseCursor.m_relative = true;
						m_mouseCursor.m_radius = 150.0f;

						m_selector.applyGradient = false;
					}
					
					StartInteracting();
				}
			}
			else if (T_408CFC35.s_currentControlState != UICamera.MouseState.Cursor &&
					 (_staticInteractInputEvent == eInputState.kHeld || m_inStaticInteract))
			{
				// Control Static Interaction.
				if (T_408CFC35.s_inHotspotRange && CheckInput(true))
				{
					// In range, a direction press resolves a choice through CheckInput and ends
					// the interaction without clearing the hotspot flag.
					Deactivate(false);
				}
				else if (!T_408CFC35.s_inHotspotRange && !m_mouseSprite.gameObject.activeSelf)
				{
					// Out of range, the mouse hint is restored and the key glyphs hidden. This
					// happens only once, because the guard checks that the sprite is still hidden.
					DisplayMouse(true);

					for (int ii = 0; ii < m_choices.Length; ++ii)
					{
						m_choices[ii].ShowKey(false, true);
					}
				}
			}
			else if (_staticInteractInputEvent == eInputState.kUp)
			{
				// See if this is a release deactivation.
				bool didRelease = CheckChoices();
				
				if (!didRelease && m_inStaticInteract)
				{
					// This guy needs to exist, because if we're in a static interaction,
					//  we don't want to deactivate everything, as it gets weird.
					return;
				}
				
				// Release ends a held interaction, or ends a static one once a choice was resolved
				// on release.
				Deactivate(false);
			}
			else
			{
				// With interact idle, the mouse hint is made visible and the directions are polled
				// without invalidating the input state.
				if (!m_mouseSprite.gameObject.activeSelf)
				{
					DisplayMouse(true);
					
					for (int ii = 0; ii < m_choices.Length; ++ii)
					{
						m_choices[ii].ShowKey(false, true);
					}
				}

				CheckInput(false);
			}
		}
		else
		{
			// Without the click requirement, the directions are polled every frame and the
			// consumed input is invalidated.
			CheckInput(true);
		}
	}
	
	/// <summary>
	/// Ends the current interaction. Camera interaction is restored only if a static interaction
	/// was open, and the debug flag is cleared unless a picked choice still owns the prompt.
	/// revertActive also drops the shared hotspot flag, as Escape and tween completion do but
	/// in-range resolutions do not.
	/// </summary>
	private void Deactivate(bool revertActive)
	{
		if (m_inStaticInteract)
		{
			T_A6E913D1.Instance.m_followCamera.m_isInteractionBlocked = false;
		}

		if (!_owningModalPrompt)
		{
			T_A6E913D1.Instance.m_gameModeManager.isDebug = false;
		}
		
		m_inStaticInteract = false;
		m_selector.gameObject.SetActive(false);
		m_mouseSprite.gameObject.SetActive(true);
		
		for (int ii = 0; ii < m_choices.Length; ++ii)
		{
			m_choices[ii].ShowKey(false, true);
		}

		if (revertActive)
		{
			T_408CFC35.s_inHotspotRange = false;
		}
	}
	
	/// <summary>
	/// Marks the hotspot as in range and hides the mouse hint. It shows the selector except under
	/// controller control, and the key glyphs except under cursor control.
	/// </summary>
	public void StartInteracting()
	{
		T_408CFC35.s_inHotspotRange = true;

		m_selector.gameObject.SetActive(T_408CFC35.s_currentControlState != UICamera.MouseState.Controller);
		m_mouseSprite.gameObject.SetActive(false);
		
		for (int ii = 0; ii < m_choices.Length; ++ii)
		{
			m_choices[ii].ShowKey(T_408CFC35.s_currentControlState != UICamera.MouseState.Cursor);
		}
	}
	
	private void SetSpriteType(UISprite spriteDisplay, int displaySize)
	{
		spriteDisplay.keepAspectRatio = UIWidget.AspectRatioSource.Free;
		
		// Both branches set the width to kMouseDimension (120); the comparison only chooses which
		// aspect source is kept.
		if (spriteDisplay.height >= m_mouseSprite.width)
		{
			spriteDisplay.keepAspectRatio = UIWidget.AspectRatioSource.BasedOnHeight;
			spriteDisplay.width = kMouseDimension;
		}
		else
		{
			spriteDisplay.keepAspectRatio = UIWidget.AspectRatioSource.BasedOnWidth;
			spriteDisplay.width = kMouseDimension;
		}
	}
	
	private void DisplayMouse(bool show)
	{
		// The sprite is toggled first; the binding-specific setup below runs only when showing it.
		m_mouseSprite.gameObject.SetActive(show);
	
		if (show)
		{
			string spriteName = string.Empty;

			T_9005A419 keys = T_A6E913D1.Instance.m_inputManager.GetKeyBinding(eGameInput.kInteract);
			
			Transform[] mouseParts = null;
			// Each branch below enables or disables this animation component on the mouse sprite.
			UISpriteAnimation mouseFlipComponent = m_mouseSprite.gameObject.GetComponent<UISpriteAnimation>();
			
			// ** Control Scheme Animates, Typically xBox ** //
			// ********************************************* //
			if (T_408CFC35.CanAnimate(eGameInput.kInteract))
			{
				// Walks the interact bindings and stops at the first WASD or left-mouse key, since
				// only those set spriteName; other keys are passed over.
				for (int ii = 0; ii < keys.m_key.Count; ++ii)
				{
					switch (keys.m_key[ii])
					{
						case KeyCode.W:	case KeyCode.A: case KeyCode.S: case KeyCode.D:
							spriteName = "back";
							
							m_mouseSprite.spriteName = spriteName;
							mouseFlipComponent.namePrefix = spriteName;
							
							mouseFlipComponent.enabled = true;
							
							SetSpriteType(m_mouseSprite, kMouseDimension);
							m_mouseSprite.gameObject.SetActive(true);
							
							// Every key label under this prompt, inactive ones included, is
							// switched to the animated 60-size glyph.
							T_FDED5A59[] keyLabels = gameObject.GetComponentsInChildren<T_FDED5A59>(true);
							
							if (keyLabels != null && keyLabels.Length > 0)
							{
								for (int jj = 0; jj < keyLabels.Length; ++jj)
								{
									T_FDED5A59 keyLabel = keyLabels[jj];
									
									if (keyLabel)
									{
										keyLabel.m_size = (int)kKeyDimension;
										keyLabel.m_useAnimation = true;
										keyLabel.SwapSprite();
									}
								}
							}
							break;
							
						case KeyCode.Mouse0:
							mouseFlipComponent.enabled = true;
							
							spriteName = "mouseA";
							
							m_mouseSprite.spriteName = spriteName;
							mouseFlipComponent.namePrefix = spriteName;

							SetSpriteType(m_mouseSprite, kMouseDimension);
							
							// GetComponentsInChildren includes the sprite's own transform, so the
							// else branch keeps the root active while every child part is hidden.
							mouseParts = m_mouseSprite.GetComponentsInChildren<Transform>(true);
							
							if (mouseParts != null && mouseParts.Length > 0)
							{
								foreach (Transform mousePart in mouseParts)
								{
									if (mousePart != m_mouseSprite.transform)
									{
										mousePart.gameObject.SetActive(false);
									}
									else
									{
										mousePart.gameObject.SetActive(true);
									}
								}
							}
							break;
					}
					
					if (!string.IsNullOrEmpty(spriteName))
					{
						break;
					}
				}
			}
			// ** Control Scheme Does Not Animate, Typically Keyboard or Combo ** //
			// ************************************************************** //
			else
			{
				// This loop has no early exit, so when several keys are bound, the last key's
				// settings win.
				for (int ii = 0; ii < keys.m_key.Count; ++ii)
				{
					switch (keys.m_key[ii])
					{
							//Mouse Controller
						case KeyCode.Mouse3:
						case KeyCode.Mouse4:
						case KeyCode.Mouse5:
							mouseFlipComponent.enabled = false;
							
							// Extra mouse buttons take their sprite name from T_408CFC35 rather
							// than a fixed name.
							spriteName = T_408CFC35.GetSpriteName(keys.m_key[ii]);
							m_mouseSprite.spriteName = spriteName;

							SetSpriteType(m_mouseSprite, kMouseDimension);
							
							mouseParts = m_mouseSprite.GetComponentsInChildren<Transform>(true);
							
							if (mouseParts != null && mouseParts.Length > 0)
							{
								foreach (Transform mousePart in mouseParts)
								{
									if (mousePart != m_mouseSprite.transform)
									{
										mousePart.gameObject.SetActive(false);
									}
									else
									{
										mousePart.gameObject.SetActive(true);
									}
								}
							}
							break;
							
							// Default Keyboard. //
						default:
							mouseFlipComponent.enabled = false;
							
							spriteName = "back";
							
							m_mouseSprite.spriteName = spriteName;
							
							SetSpriteType(m_mouseSprite, kMouseDimension);
							
							T_FDED5A59[] keyLabels = gameObject.GetComponentsInChildren<T_FDED5A59>(true);
							
							if (keyLabels != null && keyLabels.Length > 0)
							{
								for (int jj = 0; jj < keyLabels.Length; ++jj)
								{
									T_FDED5A59 keyLabel = keyLabels[jj];
									
									if (keyLabel)
									{
										// Mouse1 falls into the keyboard case and gets a 100-size
										// label instead of 60.
										if (keys.m_key[ii] == KeyCode.Mouse1)
										{
											keyLabel.m_size = 100;
										}
										else
										{
											keyLabel.m_size = (int)kKeyDimension;
										}
										
										keyLabel.m_useAnimation = false;
										keyLabel.SwapSprite();
									}
								}
							}
							break;
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Polls the four direction inputs in fixed priority (Up, Right, Down, Left) and acts only on
	/// the first that reports kDown this frame, returning whether that choice is enabled.
	/// invalidate is forwarded to both trailing GetInputState arguments. Returns false when nothing
	/// was pressed or freezeSelection is set.
	/// </summary>
	public bool CheckInput(bool invalidate)
	{
		// We have 4 additional buttons for overrides.
		if (T_A6E913D1.Instance.m_inputManager.GetInputState(eGameInput.kActionUp, true, invalidate, invalidate) == eInputState.kDown && 
		   !freezeSelection)
		{
			return InteractUp();
		}
		else if (T_A6E913D1.Instance.m_inputManager.GetInputState(eGameInput.kActionRight, true, invalidate, invalidate) == eInputState.kDown && 
		    !freezeSelection)
		{
			return InteractRight();
		}
		else if (T_A6E913D1.Instance.m_inputManager.GetInputState(eGameInput.kActionDown, true, invalidate, invalidate) == eInputState.kDown &&
		         !freezeSelection)
		{
			return InteractDown();
		}
		else if (T_A6E913D1.Instance.m_inputManager.GetInputState(eGameInput.kActionLeft, true, invalidate, invalidate) == eInputState.kDown &&
		         !freezeSelection)
		{
			return InteractLeft();
		}
		
		return false;
	}
	/// <summary>
	/// Resolves whichever choices report Selected: each one is marked chosen and reported through
	/// m_choiceMadeCallback. Unselected entries after a selected one fade out, and the second loop
	/// fades every entry before the last selected index. Example with choice 2 selected: 0 and 1
	/// are unhighlighted then faded, 3 is faded, and the result is true. With none selected, every
	/// entry is unhighlighted and the result is false.
	/// </summary>
	public bool CheckChoices()
	{
		int selectedChoice = -1;

		// Check to see if one has been selected.
		for (int ii = 0; ii < m_choices.Length; ++ii)
		{
			// Check to see if we have been selected.
			if (m_choices[ii].Selected)
			{
				selectedChoice = ii;
				m_choices[ii].Chosen();

				if (m_choiceMadeCallback != null)
				{
					m_choiceMadeCallback((eInteractMenu)ii);
				}
			}
			else if (selectedChoice >= 0) // If this is not negative, that means someone has been chosen.
			{
				m_choices[ii].FadeOut();
			}
			else
			{
				m_choices[ii].Highlight(false, false);
			}
		}
		
		// Propagate back to deselect others.
		for (int ii = 0; ii < selectedChoice; ++ii)
		{
			m_choices[ii].FadeOut();
		}
		
		// selectedChoice >= 0 means someone has been chosen.
		return (selectedChoice >= 0);
	}
	
	public bool InteractUp()
	{
		return ButtonPressed(eInteractMenu.kUp);
	}
	public bool InteractRight()
	{
		return ButtonPressed(eInteractMenu.kRight);
	}
	public bool InteractDown()
	{
		return ButtonPressed(eInteractMenu.kDown);
	}
	public bool InteractLeft()
	{
		return ButtonPressed(eInteractMenu.kLeft);
	}

	/// <summary>
	/// Set when a choice is picked while a made-callback exists, and cleared when the done-callback
	/// runs; while it is set, Deactivate leaves the game mode debug flag raised.
	/// </summary>
	bool _owningModalPrompt = false;

	/// <summary>
	/// Picks a choice only if it is enabled and its chosen tween is not already running, so
	/// repeated presses during the tween are ignored. The return value reflects whether the choice
	/// is enabled, even when nothing new was picked; it is false when input is not being accepted.
	/// </summary>
	public bool ButtonPressed(eInteractMenu choice)
	{
		// Check our flag.
		if (!_interactAcceptingInput) return false;
		
		// Check for input.
		if (m_choices[(int)choice].enabled && !m_choices[(int)choice].m_chosenTween.m_tweens[0].enabled) 
		{
			m_choices[(int)choice].Chosen();
			
			if (m_choiceMadeCallback != null)
			{
				// Flag that we're selecting the object.
				m_choiceMadeCallback(choice);
				_owningModalPrompt = true;
			}
			
			for (int ii = 0; ii < m_choices.Length; ++ii)
			{
				if (ii != (int)choice) m_choices[ii].FadeOut();
			}
		}

		// Return enabled.
		return m_choices[(int)choice].enabled;
	}
	
	public void ChoiceDoneTweening(eInteractMenu choice)
	{
		// This only gets called when the choice has been made.
		// Means we can be ready for the next one.
		if (m_choiceDoneCallback != null)
		{
			_owningModalPrompt = false;

			// The callback is captured before Deactivate and invoked after it, so the handler runs
			// with the prompt already reset.
			var delegateCallback = m_choiceDoneCallback;

			Deactivate(true);
			
			delegateCallback(choice);
		}
	}
}
