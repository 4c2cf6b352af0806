/*
 * Menu button that picks its restart action from its own game object name. "Collectible" restarts
 * outright, the three RestartSlot names pass slot 1, 2 or 3, and any other name does nothing.
 */
using UnityEngine;

public class T_PauseMenuRestart : GenericMenuButton 
{
	
	/// <summary>
	/// Performs the button's action (when selected/chosen).
	/// </summary>
	public override void Chosen()
	{
		switch (gameObject.name) 
		{
			case "Collectible":
				_Restart();
				break;
			case "RestartSlot1":
				_RestartSlot(1);
				break;
			case "RestartSlot2":
				_RestartSlot(2);
				break;
			case "RestartSlot3":
				_RestartSlot(3);
				break;
			default:
				break;
		}
	}
	
	#region helper functions
	private void _RestartSlot(int index)
	{
	}
	
	private void _Restart() 
	{
	}
	#endregion

}
