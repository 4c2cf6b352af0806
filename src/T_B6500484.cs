/*
 * Drives an overlay that flashes notices for major choices, minor choices, newly unlocked dialog
 * and saving. Major choice start, minor choice and new-dialog notices each call CloseAllChoices
 * first, so only one notice panel is visible, then arm their tweens and open the window. The save
 * indicator stays up until Update sees the save manager finish. Explanatory labels appear only in
 * the scenes listed in specialDialogs, and _Close goes through ResetWindow so all panels and the
 * save flag start cleared on the next open.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using BRAROTOR;
using BRAROTOR._165972D5F;
using ALRALIA;

public class T_B6500484 : T_A67E7A0
{
	public GameObject m_majorChoice;
	public UILabel m_majorChoiceMsg;
	public T_4609CBAE[] m_majorChoiceTweens;
	public T_4609CBAE[] m_majorChoiceTweenOuts;

	public GameObject m_minorChoice;
	public UILabel m_minorChoiceMsg;
	public T_4609CBAE[] m_minorChoiceTweenOuts;

	public GameObject m_newDialog;
	public UILabel m_newDialogMsg;
	public T_4609CBAE[] m_newDialogTweens;
	
	public GameObject m_saving;
	public UISpriteAnimation m_savingAnim;
	public UISpriteAnimation m_learnedChoiceAnim;
	/// <summary>
	/// Set by SaveStarted and cleared only by CloseSaveIndicator; it stops a second SaveStarted
	/// from restarting the indicator and drives the polling in Update.
	/// </summary>
	private bool m_saveInProgress = false;
	
	/// <summary>
	/// Graph nodes already announced; CloseAllChoices empties it, so in practice it holds at most
	/// the node from the latest NewDialogAvailable.
	/// </summary>
	public List<T_F21F6473> m_dialogUnlocked;

	List<string> specialDialogs;

	public static T_E8819104.CriPlayParams s_Consequence;

	public T_B6500484 ()
	{
		m_dialogUnlocked = new List<T_F21F6473>();
		
		List<string> dialogNames = new List<string>();
		
		// Compared with lower-cased scene file names in ShouldShowSpecialDialogText, so entries
		// must stay lower case and without extension.
		dialogNames.Add("e1_s01_a");
		dialogNames.Add("e1_s01_b");
		
		specialDialogs = dialogNames;
	}

	public bool TopLeftActive
	{
		get
		{
			return m_majorChoice.activeSelf || m_minorChoice.activeSelf || m_newDialog.activeSelf;
		}
	}

#region Inherited
	public override eWindowType WindowType { get { return eWindowType.kOverlay; } }

	public override void Awake ()
	{
		base.Awake ();
		
		ResetWindow ();
		
		for ( int i = 0; i < m_majorChoiceTweens.Length; ++i )
		{
			m_majorChoiceTweens[i].EnableTweens(true);
		}
		for ( int i = 0; i < m_majorChoiceTweenOuts.Length; ++i )
		{
			m_majorChoiceTweenOuts[i].EnableTweens(false);
		}

		for ( int i = 0; i < m_minorChoiceTweenOuts.Length; ++i )
		{
			m_minorChoiceTweenOuts[i].EnableTweens(false);
		}

		for ( int i = 0; i < m_newDialogTweens.Length; ++i )
		{
			m_newDialogTweens[i].EnableTweens(false);
		}

		// Built on each Awake and shared through the static field by both choice-made handlers.
		s_Consequence = new T_E8819104.CriPlayParams("Consequence", "Global", null, T_E8819104.ePriorityLevel.High, 1.0f, 0, 1.0f, false, null, 0.0f, string.Empty, string.Empty);
	}
#endregion
	
	public void MajorChoiceStarted ()
	{
		CloseAllChoices();
		
		for ( int i = 0; i < m_majorChoiceTweens.Length; ++i )
		{
			m_majorChoiceTweens[i].ResetTweens(true);
		}
		for ( int i = 0; i < m_majorChoiceTweenOuts.Length; ++i )
		{
			m_majorChoiceTweenOuts[i].ResetTweens(false);
		}

		m_majorChoice.SetActive(true);
		
		// CloseAllChoices hid the message label, so it reappears only in the listed scenes.
		if ( ShouldShowSpecialDialogText() )
		{
			m_majorChoiceMsg.gameObject.SetActive((ShouldShowSpecialDialogText()));
		}

		OpenWindow(false);
	}

	public void MajorChoiceMade ()
	{
		for ( int i = 0; i < m_majorChoiceTweens.Length; ++i )
		{
			m_majorChoiceTweens[i].EnableTweens(false);
		}
		for ( int i = 0; i < m_majorChoiceTweenOuts.Length; ++i )
		{
			m_majorChoiceTweenOuts[i].ResetTweens(true);
		}
	
		if(T_E8819104.Singleton)
			T_E8819104.Singleton.Play(s_Consequence, 0, -1, false);
	}

	public void MinorChoiceMade ()
	{
		CloseAllChoices();
		m_minorChoice.SetActive(true);
		
		if ( ShouldShowSpecialDialogText() )
		{
			m_minorChoiceMsg.gameObject.SetActive((ShouldShowSpecialDialogText()));
		}
		
		for ( int i = 0; i < m_minorChoiceTweenOuts.Length; ++i )
		{
			m_minorChoiceTweenOuts[i].ResetTweens(true);
		}

		if(T_E8819104.Singleton)
			T_E8819104.Singleton.Play(s_Consequence, 0, -1, false);

		OpenWindow(false);
	}

	public void NewDialogAvailable ( string dialogId )
	{
		// Skips a node that was just announced; while traversal is skipping the node is still
		// recorded, but no panel is shown.
		if(m_dialogUnlocked != null && !m_dialogUnlocked.Contains(T_A6E913D1.Instance.m_graphManager.CurrentGraphNode))
		{
			CloseAllChoices();
			m_dialogUnlocked.Add(T_A6E913D1.Instance.m_graphManager.CurrentGraphNode);
			
			if(!T_A6E913D1.Instance.m_graphManager.TraversalSkipping)
			{
				if(ShouldShowSpecialDialogText())
				{
					// Text is cleared and only the key set, so the label takes its content from
					// the key; outside the listed scenes both are empty.
					m_newDialogMsg.text = string.Empty;
					m_newDialogMsg.textKey = "GLOBAL_CODE_NEW_DIALOG_UNLOCKED";
				}
				else
				{
					m_newDialogMsg.text = string.Empty;
					m_newDialogMsg.textKey = string.Empty;
				}

				m_newDialog.SetActive(true);
				
				m_learnedChoiceAnim.ResetToBeginning();
				m_learnedChoiceAnim.Play();
				
				for ( int i = 0; i < m_newDialogTweens.Length; ++i )
				{
					m_newDialogTweens[i].ResetTweens(true);
				}

				OpenWindow(false);
			}
		}
	}

	private bool ShouldShowSpecialDialogText()
	{
		if (T_A6E913D1.Instance != null && T_A6E913D1.Instance.m_levelManager != null)
		{
			T_8BE82202 currentLevel = T_A6E913D1.Instance.m_levelManager.GetFirstLoadedScene();
			// Example: a nodeName of "Scenes/E1_S01_A.unity" becomes "e1_s01_a" and matches.
			if (currentLevel != null && specialDialogs.Contains(Path.GetFileNameWithoutExtension(currentLevel.nodeName).ToLower()))
			{
				return true;
			}
		}

		return false;
	}

	public void SaveStarted ()
	{
		if ( !m_saveInProgress )
		{
			// Clears any stale indicator before raising the flag.
			CloseSaveIndicator();
			
			m_saveInProgress = true;
			
			m_saving.SetActive(true);
			m_savingAnim.ResetToBeginning();
			
			OpenWindow(false);
		}
	}

	public void SaveFinished ()
	{
		if ( m_saveInProgress )
		{
			CloseSaveIndicator();
		}
	}

	public void Update ()
	{
		// Polled each frame; once the save manager reports no operation in progress, the indicator
		// is hidden.
		if ( m_saveInProgress && T_A6E913D1.Instance.m_saveManager.IsProcessingSaveOperation() == false )
		{
			SaveFinished();
		}
	}

#region Inherited
	public override void _Close ()
	{
		base._Close ();
		
		ResetWindow();
	}

	public override void ResetWindow ()
	{
		base.ResetWindow ();
		
		CloseAllChoices();
		CloseSaveIndicator();
	}
#endregion

	private void CloseAllChoices ()
	{
		m_majorChoice.SetActive(false);
		m_majorChoiceMsg.gameObject.SetActive(false);
		
		m_minorChoice.SetActive(false);
		m_minorChoiceMsg.gameObject.SetActive(false);

		m_newDialog.SetActive(false);

		// Clearing here is what limits duplicate detection in NewDialogAvailable to the node added
		// since the last close.
		m_dialogUnlocked.Clear();
	}

	private void CloseSaveIndicator ()
	{
		m_saving.SetActive(false);

		m_saveInProgress = false;
	}
}
