/*
 * Passes each raw key-down event seen in OnGUI to this object's UIWidget through ProcessEvent.
 */
using UnityEngine;

[RequireComponent(typeof(UIWidget))]
public class TooltipSpawner : MonoBehaviour
{
	[System.NonSerialized] UIWidget mWidget;
	
	void Awake()
	{
		mWidget = GetComponent<UIWidget>();
	}

	void OnGUI ()
	{
		Event current = Event.current;

		if (current.rawType == EventType.KeyDown)
			mWidget.ProcessEvent(current);
	}
}
