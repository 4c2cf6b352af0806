/// <summary>
/// Drag-and-drop states from kNone through kPressed and kHeld to kDragging.
/// </summary>
public enum eDragDropState
{
	kNone,
	kPressed,
	kHeld,
	kDragging
}
