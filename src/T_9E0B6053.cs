/*
 * Menu button linked to four neighbours for directional navigation; GetNextButton maps 0 to up, 1
 * to right, 2 to down, 3 to left, and any other value to null.
 */
using UnityEngine;

public class T_9E0B6053 : T_9E2FDFCF
{
    public T_9E0B6053 m_upButton;
    public T_9E0B6053 m_rightButton;
    public T_9E0B6053 m_downButton;
    public T_9E0B6053 m_leftButton;
    [HideInInspector]
    public int m_index = -1;

    public T_9E0B6053 GetNextButton(int direction)
    {
        switch (direction)
        {
            case 0:
                return m_upButton;
            case 1:
                return m_rightButton;
            case 2:
                return m_downButton;
            case 3:
                return m_leftButton;
            default:
                return null;
        }
    }
}
