/*
 * Drives keyboard and controller navigation over an ordered list of T_9E2FDFCF buttons, tracking
 * one selected index. Directional input, mouse hover callbacks and the SelectedButton setter all
 * move that index. Each Update reads the four menu axes, picks one dominant direction and steps
 * through MoveUp or MoveDown, which skip inactive buttons and are throttled by a repeat timer; the
 * submit input calls Chosen on the current button. Buttons are linked to this menu through their
 * hover callback and menu field, set in Awake and AddButton and cleared in RemoveButton. An
 * optional UITable is laid out by hand at start, on enable and after language changes.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class T_51AF6A60 : MonoBehaviour {
	public bool m_wraps = true;
	public eMenuDirection m_allowedDir;
	public bool m_acceptSubmit = true;
	public bool m_keepSelected;
	public bool m_inverse;
	public bool m_resetOnEnable = true;

	public List<T_9E2FDFCF> m_buttons;
	public UITable m_table;

	public const float c_delayTime = 0.5f;
	public const float c_minAxis = 0.1f;

	/// <summary>
	/// -1 means nothing is selected; SelectedButton then returns null.
	/// </summary>
	protected int m_selectedIndex = -1;
	public int SelectedButtonIndex {
		get {
			return m_selectedIndex;
		}
	}

	public T_9E2FDFCF SelectedButton {
		get {
			if (m_selectedIndex >= 0 && m_selectedIndex < m_buttons.Count) {
				return m_buttons[m_selectedIndex];
			}
			return null;
		}
		// Only a button already in the list changes the selection; any other value is ignored and
		// plays no sound. The hover sound still plays when the button was already selected.
		set {
			for (int i = 0; i < m_buttons.Count; i++) {
				if (value == m_buttons[i]) {
					if (m_selectedIndex != i) {
						if (m_selectedIndex >= 0) {
							m_buttons[m_selectedIndex].Highlight(false, false, false);
						}
						m_selectedIndex = i;
						m_buttons[m_selectedIndex].Highlight(true, false, false);
					}
					if (T_E8819104.Singleton != null) {
						T_E8819104.Singleton.Play(T_408CFC35.GetCurrentHoverSound());
					}
					break;
				}
			}
		}
	}

	/// <summary>
	/// MoveUp and MoveDown refuse to act while this is running and not elapsed, and each successful
	/// move restarts it, so a held direction repeats only every c_delayTime.
	/// </summary>
	protected T_3A129DE7 m_repeatTimer = (new T_3A129DE7());
	protected bool m_acceptingInput = true;
	/// <summary>
	/// Slots are up, right, down, left; down and left are read as negative values.
	/// </summary>
	protected float[] m_axisValues = new float[4];
	
	#region Unity Functions
	
	public virtual void Awake() {
		if (m_table == null) {
			m_table = GetComponent<UITable>();
		}
		
		if (m_table != null) {
			// With the table disabled, its layout changes only through the explicit Reposition
			// call in RepositionTable.
			m_table.enabled = false;
		}
		
		if (m_buttons == null || m_buttons.Count == 0) {
			enabled = false;
			// The timer is initialized even on this early exit, so later move calls find it ready.
			m_repeatTimer.Init(c_delayTime);
			return;
		}
		
		m_buttons.RemoveAll(b => b == null);
		int index = 0;
		bool diffTween = false;
		// This backwards pass links each button to this menu and tracks the one with the smallest
		// PulseTweenTo. For example, values [1.2, 1.0, 1.1] give index 2, then index 1, and
		// diffTween ends true.
		for (int i = m_buttons.Count - 1; i >= 0; i--) {
			if (m_buttons[i] == null) {
				m_buttons.RemoveAt(i);
				continue;
			}

			m_buttons[i].m_hoverCallback = SelectorCallback;
			m_buttons[i].m_menu = this;
		
			if (m_buttons[i].PulseTweenTo < m_buttons[index].PulseTweenTo) {
				diffTween = true;
				index = i;
			} else if (!diffTween) {
				if (m_buttons[i].PulseTweenTo != m_buttons[index].PulseTweenTo) {
					diffTween = true;
				}
			}
		}

		// When the values differ, every button copies its select and pulse tween settings from
		// that smallest-pulse button.
		if (diffTween) {
			for (int i = 0; i < m_buttons.Count; i++) {
				m_buttons[i].SelectTweenTo = m_buttons[index].SelectTweenTo;
				m_buttons[i].PulseTweenTo = m_buttons[index].PulseTweenTo;
				m_buttons[i].PulseTweenDuration = m_buttons[index].PulseTweenDuration;
			}
		}

		m_repeatTimer.Init(c_delayTime);
	}

	public void Start() {
		// Paired with the unregister in OnDestroy.
		T_A7F32A9D.RegisterPostLanguageChanged(OnPostLanguageChanged);
	
		RefreshButtons();
	}
	
	private void OnPostLanguageChanged() {
		RepositionTable();
	}
	
	public void OnEnable() {
		if (m_resetOnEnable) {
			ResetMenu();
		}
	}
	
	private void OnDestroy() {
		T_A7F32A9D.UnregisterPostLanguageChanged(OnPostLanguageChanged);
	}
	
	/// <summary>
	/// Leaves the index on the first Active button, or -1 if none is active. Highlights are not
	/// touched here.
	/// </summary>
	public void SetCurrentToFirst() {
		for (m_selectedIndex = 0; m_selectedIndex < m_buttons.Count; m_selectedIndex++) {
			if (m_buttons[m_selectedIndex].Active) {
				return;
			}
		}
		
		m_selectedIndex = -1;
	}
	
	public void UpdateAcceptingInput(bool accepting) {
		m_acceptingInput = accepting;
		
		for (int i = 0; i < m_buttons.Count; i++) {
			m_buttons[i].AcceptingInput = accepting;
		}
		
		if (m_selectedIndex >= 0 && m_selectedIndex < m_buttons.Count) {
			m_buttons[m_selectedIndex].Highlight(m_acceptingInput);
		}
	}

	public virtual void Update() {
		// Submit is checked first and returns, so pressing submit and a direction in the same
		// frame only selects.
		if (!m_acceptingInput) { return; }
		
		if (m_acceptSubmit) {
			eInputState state = T_A6E913D1.Instance.m_inputManager.GetInputState(eGameInput.kMenuSelect, true);
			if (state == eInputState.kDown) {
				SelectCurrent();
				return;
			}
		}
		
		m_repeatTimer.Update(Time.deltaTime);
		
		m_axisValues[0] = T_A6E913D1.Instance.m_inputManager.GetAxisAndKeyValue(eGameInput.kMenuNavigateUp, 1.0f, 1.0f);
		m_axisValues[1] = T_A6E913D1.Instance.m_inputManager.GetAxisAndKeyValue(eGameInput.kMenuNavigateRight, 1.0f, 1.0f);
		m_axisValues[2] = T_A6E913D1.Instance.m_inputManager.GetAxisAndKeyValue(eGameInput.kMenuNavigateDown, -1.0f, -1.0f);
		m_axisValues[3] = T_A6E913D1.Instance.m_inputManager.GetAxisAndKeyValue(eGameInput.kMenuNavigateLeft, -1.0f, -1.0f);
		
		// A vertical move must exceed the combined horizontal magnitude, floored at c_minAxis, and
		// vice versa. With up 0.6 and right 0.5, up wins. With up 0.4 and right 0.5, up fails, the
		// vertical threshold becomes 0.4, and right triggers MoveDown.
		float horizontalThreshold = Mathf.Abs(m_axisValues[1]) + Mathf.Abs(m_axisValues[3]);
		horizontalThreshold = Mathf.Max(horizontalThreshold, c_minAxis);
		
		float verticalThreshold = Mathf.Abs(m_axisValues[0]) + Mathf.Abs(m_axisValues[2]);
		verticalThreshold = Mathf.Max(verticalThreshold, c_minAxis);
		
		// The checks run up, right, down, left. Right counts as next (MoveDown) and left as
		// previous; m_inverse swaps both.
		if ((m_allowedDir != eMenuDirection.kHorizontal) && (m_axisValues[0] > horizontalThreshold)) {
			if (!m_inverse) {
				MoveUp();
			} else {
				MoveDown();
			}
		} else if ((m_allowedDir != eMenuDirection.kVertical) && (m_axisValues[1] > verticalThreshold)) {
			if (!m_inverse) {
				MoveDown();
			} else {
				MoveUp();
			}
		} else if ((m_allowedDir != eMenuDirection.kHorizontal) && (m_axisValues[2] < -horizontalThreshold)) {
			if (!m_inverse) {
				MoveDown();
			} else {
				MoveUp();
			}
		} else if ((m_allowedDir != eMenuDirection.kVertical) && (m_axisValues[3] < -verticalThreshold)) {
			if (!m_inverse) {
				MoveUp();
			} else {
				MoveDown();
			}
		} else if (m_repeatTimer.Running) {
			// Clearing the timer when no direction passes lets the next fresh press move at once.
			m_repeatTimer.Reset();
		}
	}
	
	#endregion
	
	#region Button Move functions
	
	public virtual void MoveUp() {
		if (m_repeatTimer.Running && !m_repeatTimer.IsElapsed) { return; }
		
		int previousIndex = m_selectedIndex;
		
		// Steps backwards until it finds an Active button or returns to the start index. With
		// wrapping on, 4 buttons and index 0, the index goes to 3, then to 2 if 3 is inactive.
		// With no selection, SetCurrentToFirst picks the first active button instead.
		do {
			if (m_selectedIndex >= 0) {
				// Without wrapping, the first button is a hard stop and the index is restored.
				if (m_selectedIndex <= 0 && !m_wraps) {
					m_selectedIndex = previousIndex;
					break;
				}
				m_selectedIndex--;
				if (m_selectedIndex < 0) {
					m_selectedIndex = m_buttons.Count - 1;
				}
			} else {
				SetCurrentToFirst();
			}
		} while ((m_selectedIndex != previousIndex) && !m_buttons[m_selectedIndex].Active);
		
		// Highlight, sound and timer restart happen only when the index actually changed.
		if (m_selectedIndex != previousIndex) {
			if (previousIndex >= 0 && previousIndex < m_buttons.Count) {
				m_buttons[previousIndex].Highlight(false, false, false);
			}
			if (m_selectedIndex >= 0 && m_selectedIndex < m_buttons.Count) {
				m_buttons[m_selectedIndex].Highlight(true, false, false);
			}
			if (T_E8819104.Singleton != null) {
				T_E8819104.Singleton.Play(T_408CFC35.GetCurrentHoverSound());
			}
			m_repeatTimer.Restart();
		}
	}
	
	public virtual void MoveDown() {
		if (m_repeatTimer.Running && !m_repeatTimer.IsElapsed) { return; }
		
		int previousIndex = m_selectedIndex;
		
		do {
			if (m_selectedIndex >= 0) {
				if (m_selectedIndex >= m_buttons.Count-1 && !m_wraps) {
					m_selectedIndex = previousIndex;
					break;
				}
				m_selectedIndex++;
				// The modulo wraps the last slot to 0; with 4 buttons, 3 becomes 0.
				m_selectedIndex %= m_buttons.Count;
			} else {
				SetCurrentToFirst();
			}
		} while ((m_selectedIndex != previousIndex) && !m_buttons[m_selectedIndex].Active);
		
		if (m_selectedIndex != previousIndex) {
			if (previousIndex >= 0 && previousIndex < m_buttons.Count) {
				m_buttons[previousIndex].Highlight(false, false, false);
			}
			
			if (m_selectedIndex >= 0 && m_selectedIndex < m_buttons.Count) {
				m_buttons[m_selectedIndex].Highlight(true, false, false);
			}
			if (T_E8819104.Singleton != null) {
				T_E8819104.Singleton.Play(T_408CFC35.GetCurrentHoverSound());
			}
			
			m_repeatTimer.Restart();
		}
	}
	#endregion
	
	#region Functions to assign and change the Buttons!
	/// <summary>
	/// Re-adding a button moves it instead of duplicating it; index &gt;= 0 inserts at that
	/// position. m_selectedIndex is not adjusted for the shift.
	/// </summary>
	public void AddButton(T_9E2FDFCF button, int index = -1) {
		if (m_buttons.Contains(button)) {
			m_buttons.Remove(button);
		}

		if (index >= 0) {
			m_buttons.Insert(index, button);
		} else {
			m_buttons.Add(button);
		}
		button.m_hoverCallback = SelectorCallback;
		
		button.m_menu = this;
	}
	
	public void SelectCurrent() {
		if (m_selectedIndex >= 0 && m_selectedIndex < m_buttons.Count) {
			m_buttons[m_selectedIndex].Chosen();
			return;
		}
	}
	
	/// <summary>
	/// Mouse hover path. It is ignored under the controller scheme, when the application lacks
	/// focus, or while this component is disabled. Unlike keyboard moves, it passes true as the
	/// third Highlight argument.
	/// </summary>
	public virtual void SelectorCallback(bool hovered, T_9E2FDFCF button) {
		if (T_408CFC35.CurrentScheme == UICamera.ControlScheme.Controller) { return; }
		if ( !(T_A6E913D1.Instance.HasFocus) || !enabled ) { return; }
		
		int previousIndex = m_selectedIndex;

		if (hovered) {
			for (int i = 0; i < m_buttons.Count; i++) {
				if (button == m_buttons[i]) {
					if (m_selectedIndex != i) {
						if (m_selectedIndex >= 0) {
							m_buttons[m_selectedIndex].Highlight(false, false, true);
						}
						
						m_selectedIndex = i;
						m_buttons[m_selectedIndex].Highlight(true, false, true);
					}
					if (T_E8819104.Singleton != null) {
						T_E8819104.Singleton.Play(T_408CFC35.GetCurrentHoverSound());
					}
					return;
				}
			}
		} else if (!m_keepSelected) {
			for (int i = 0; i < m_buttons.Count; i++) {
				if (button == m_buttons[i]) {
					if (m_selectedIndex == i) {
						m_selectedIndex = -1;
						m_buttons[previousIndex].Highlight(false, false, true);
						m_repeatTimer.Reset();
					}
					break;
				}
			}
		}
	}
	
	public void ResetMenu() {
		SetCurrentToFirst();
		RefreshButtons();
	}
	
	/// <summary>
	/// Enables the component only when buttons exist. It first unhighlights every button with the
	/// second argument true, then lays out the table, then re-highlights the selection.
	/// </summary>
	public void RefreshButtons() {
		if (m_buttons.Count > 0) {
			enabled = true;
			
			for (int i = 0; i < m_buttons.Count; i++) {
				m_buttons[i].Highlight(false, true);
			}
		
			RepositionTable();
			
			if (SelectedButton != null) {
				SelectedButton.Highlight(true, true);
			}
		} else {
			enabled = false;
		}
	}
	
	private List<Transform> m_tableChildren = new List<Transform>();
	private Queue<Vector3> m_savedScales = new Queue<Vector3>();
	
	/// <summary>
	/// Children are set to unit scale while the table repositions, then get their own scales back
	/// in the same order from the queue. This way a button scaled to 1.1 by a pulse does not skew
	/// the layout.
	/// </summary>
	public void RepositionTable() {
		if (m_table != null) {
			m_tableChildren = m_table.GetChildList(m_tableChildren);
			
			foreach (var child in m_tableChildren) {
				m_savedScales.Enqueue(child.localScale);
				child.localScale = Vector3.one;
			}

			m_table.Reposition();
			
			foreach (var child in m_tableChildren) {
				child.localScale = m_savedScales.Dequeue();
			}

			m_tableChildren.Clear();
		}
	}
	
	public void RemoveButton(T_9E2FDFCF button, bool unhighlight = true) {
		if (m_buttons.Contains(button)) {
			// Clearing the index before Remove keeps it from pointing at whichever button shifts
			// into the removed slot; removing a button that sits before the selected one moves
			// the index back by one.
			if (button == SelectedButton) {
				m_selectedIndex = -1;
			} else if (m_buttons.IndexOf(button) < m_selectedIndex) {
				m_selectedIndex--;
			}
			
			
			if (unhighlight) {
				button.Highlight(false, true);
			}

			button.m_hoverCallback = null;
			button.m_menu = null;
			
			m_buttons.Remove(button);
		}
	}
	
	public void ClearButtons() {
		// Iterating backwards means each RemoveButton call, which shrinks the list, never skips an
		// entry; each button is also unhighlighted and unlinked.
		for (int i = m_buttons.Count - 1; i >= 0; i--) {
			RemoveButton(m_buttons[i]);
		}
		m_buttons.Clear();
	}
	
	#endregion
}
