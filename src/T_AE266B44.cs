/*
 * Forwards mouse events from one handle to its parent manipulator with this handle's index, and
 * sets the editor's UnityHasFocus flag on press and clears it on release.
 */
using UnityEngine;

public class T_AE266B44 : MonoBehaviour
{
	public T_5574121B m_parentManipulator;
	public int m_componentIndex;

	public void MouseDown()
	{
		m_parentManipulator.MouseDown(m_componentIndex);
        T_9D30EC99 editor = (T_BE09BA06.s_instance as T_9D30EC99);
        editor.UnityHasFocus = true;
	}

	public void MouseDrag()
	{
		m_parentManipulator.MouseDrag(m_componentIndex);
	}

	public void MouseUp()
	{
		m_parentManipulator.MouseUp();

        T_9D30EC99 editor = (T_BE09BA06.s_instance as T_9D30EC99);
        editor.UnityHasFocus = false;
    }
}
