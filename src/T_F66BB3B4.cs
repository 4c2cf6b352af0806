using UnityEngine;

/// <summary>
/// A flipbook: steps through m_totalFrames frames at m_framesPerSecond (backwards when negative),
/// wrapping at either end.
/// </summary>
public class T_F66BB3B4 : MonoBehaviour
{
    public int m_totalFrames = 1;
    public float m_framesPerSecond = 10f;

    private float m_frame;

    public int GetCurrentFrame()
    {
        return Mathf.FloorToInt(m_frame);
    }

    public void SetCurrentFrame(int frame)
    {
        m_frame = frame;
    }

    private void Update()
    {
        if (m_totalFrames <= 0)
        {
            return;
        }
        m_frame = Mathf.Repeat(m_frame + m_framesPerSecond * Time.deltaTime, m_totalFrames);
    }
}
