/*
 * Switches a window between two panels, an SMS view and a journal view, keeping exactly one of
 * them active. Awake lists the panels in eMenus order, and SetActiveMenu indexes that list by the
 * enum value. Update polls input each frame: the back or journal key leaves through Back, and a
 * horizontal push steps one panel per push. Closing resets the window to the journal and clears a
 * debug flag and a camera interaction block.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class T_E9B1E86A : T_7D0B406F
{
	public T_E9B1E86A()
	{
	}

	public override void Awake()
	{
		base.Awake();
		this.m_menuObjects.Clear();
		// The list order must match eMenus (kSMS = 0, kJournal = 1), because SetActiveMenu indexes
		// the list by the enum value.
		this.m_menuObjects.Add(this.m_smsPlaceholder);
		this.m_menuObjects.Add(this.m_journalPlaceholder);
	}

	public override void OnOpen()
	{
		base.OnOpen();
		this.SetActiveMenu(this.m_activeMenu);
	}

	public override void ResetWindow()
	{
		this.SetActiveMenu(T_E9B1E86A.eMenus.kJournal);
	}

	public void Update()
	{
		float axis = T_A6E913D1.Instance.m_inputManager.GetAxis(eGameInput.kMovementXPositive);
		// Back is checked first, so it wins over a stick push in the same frame.
		if (T_A6E913D1.Instance.m_inputManager.GetInputState(eGameInput.kMenuBack, true, true, true) == eInputState.kDown || T_A6E913D1.Instance.m_inputManager.GetInputState(eGameInput.kOpenJournal, true, true, true) == eInputState.kDown)
		{
			this.Back();
		}
		else if (Mathf.Abs(axis) < this.HorizontalAxisTriggerThreshold)
		{
			this.m_axisHeld = false;
		}
		else if (axis > this.HorizontalAxisTriggerThreshold && !this.m_axisHeld)
		{
			this.AdvanceMenu();
			this.m_axisHeld = true;
		}
		else if (axis < -this.HorizontalAxisTriggerThreshold && !this.m_axisHeld)
		{
			this.RetreatMenu();
			this.m_axisHeld = true;
		}
	}

	public void AdvanceMenu()
	{
		// Wraps around: from kJournal (1), (1 + 1) % 2 = 0, which is kSMS.
		this.SetActiveMenu((T_E9B1E86A.eMenus)(((int)this.m_activeMenu + 1) % (int)T_E9B1E86A.eMenus.kNumEntries));
	}

	public void RetreatMenu()
	{
		// C# % keeps the sign, so from kSMS (0) the value is -1 % 2 = -1, and Abs turns it into 1
		// (kJournal). From 1 it gives 0.
		this.SetActiveMenu((T_E9B1E86A.eMenus)Mathf.Abs(((int)this.m_activeMenu - 1) % (int)T_E9B1E86A.eMenus.kNumEntries));
	}

	private void SetActiveMenu(T_E9B1E86A.eMenus menu)
	{
		for (int i = 0; i < this.m_menuObjects.Count; i++)
		{
			this.m_menuObjects[i].SetActive(false);
		}
		this.m_activeMenu = menu;
		this.m_menuObjects[(int)this.m_activeMenu].SetActive(true);
	}

	public void OpenJournalMenu()
	{
		this.SetActiveMenu(T_E9B1E86A.eMenus.kJournal);
	}

	public void OpenSMSMenu()
	{
		this.SetActiveMenu(T_E9B1E86A.eMenus.kSMS);
	}

	public override void _Close()
	{
		base._Close();
		// OnOpen shows m_activeMenu, so the next open starts on the journal.
		this.m_activeMenu = T_E9B1E86A.eMenus.kJournal;
		T_A6E913D1.Instance.m_gameModeManager.isDebug = false;
		T_A6E913D1.Instance.m_followCamera.m_isInteractionBlocked = false;
	}

	public UnityEngine.GameObject m_smsPlaceholder;

	public UnityEngine.GameObject m_journalPlaceholder;

	private List<UnityEngine.GameObject> m_menuObjects = new List<UnityEngine.GameObject>();

	public T_E9B1E86A.eMenus m_activeMenu = T_E9B1E86A.eMenus.kJournal;

	public float HorizontalAxisTriggerThreshold = 0.2f;

	private bool m_axisHeld;

	public enum eMenus
	{
		kSMS,
		kJournal,
		kNumEntries
	}
}
