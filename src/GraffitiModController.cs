/*
 * Shows the graffiti object whose index equals a named game-state value and hides the others;
 * index 0 also hides the optional paper revealer.
 */
using UnityEngine;

public class GraffitiModController : MonoBehaviour 
{
	public GameObject[] m_graffiti;
	public string m_variable;
	public MailboxPostFXRevealer m_paper;
	
	public void Setup()
	{
		int idx = 0;
		
		if(!string.IsNullOrEmpty(m_variable))
		{
			idx = GameplayManager.Instance.m_gameStateManager.GetCurrentModel().GetVal(m_variable);
		}
		
		for(int i = 0; i < m_graffiti.Length; ++i)
		{
			m_graffiti[i].gameObject.SetActive(i == idx);
		}
		
		if(m_paper != null)
		{
			m_paper.gameObject.SetActive(idx != 0);
		}
	}
}
