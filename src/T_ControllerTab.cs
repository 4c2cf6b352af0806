/*
 * Runs a controls screen. Opening it refreshes the dynamic input buttons, and a press locks the
 * button menu on the chosen entry. Reset restores default bindings, and leaving saves every open
 * binding and notifies scheme listeners.
 */
using UnityEngine;

public class T_ControllerTab : MonoBehaviour
{
	public GenericSelectionController m_buttons;
	private bool m_pressed = false;
	private int m_selectedButton = -1;
	public Color m_UISpriteColor = Color.white;

	void Awake()
	{
		// Passing true includes inactive children, so sprites under hidden objects are tinted too.
		var buttons = GetComponentsInChildren<UI2DSprite>(true);
		if(buttons != null && buttons.Length > 0)
		{
			for (int i = 0; i < buttons.Length; i++)
			{
				buttons[i].color = m_UISpriteColor;
			}
		}
	}
	
	public void Setup()
	{
		gameObject.SetActive(true);
		m_buttons.gameObject.SetActive(true);
		
		DynamicInputButton.Refresh();
	}
		
	private void ClickPressed(bool pressed)
	{
		if (pressed)
		{
			m_pressed = pressed;
			// The pressed button's index is kept, and menu input is switched off until
			// ClickReleased turns it back on.
			m_selectedButton = m_buttons.SelectedButtonIndex;

			UICamera.selectedObject = m_buttons.SelectedButton.gameObject;
			
			m_buttons.UpdateAcceptingInput(false);
		}
	}
	
	private void ClickReleased()
	{
		m_pressed = false;
		m_buttons.UpdateAcceptingInput(true);
		m_selectedButton = -1;
	}
	
	
	public void OnPress()
	{
		ClickPressed(true);
	}
	
	public void ResetChangesPressed()
	{
		GameManager.Instance.m_inputManager.RestoreDefaults();
		
		for(int i = 0; i < DynamicInputButton.s_AllKeys.Count; i++)
		{
			DynamicInputButton.s_AllKeys[i].reset();
		}

		Setup();
	}
		
	public void Back()
	{
		// Nothing is saved or closed while a key is being rebound.
		if (!DynamicInputButton.IsKeybinding())
		{
			for(int i = 0; i < DynamicInputButton.s_OpenKeys.Count; i++)
			{
				DynamicInputButton.s_OpenKeys[i].SaveBinding();
			}
			
			PlayerPrefsManager.Save();
			
			gameObject.SetActive(false);
			m_buttons.gameObject.SetActive(true);

			UICamera.onSchemeChange.Invoke();
		}
	}
}
