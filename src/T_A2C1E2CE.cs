/*
 * Moves a T_F66BB3B4 sprite through repeated glides. When the glide timer has run out and the
 * sprite shows a frame inside the glide window, it starts gliding: it sets the glide frame rate
 * and accelerates down and to negative x. While gliding, the frame rate flips sign at the window
 * ends, so the frames swing back and forth. When glide time ends, it climbs with the frame rate at
 * 1.5 times its base until the vertical offset returns to 0, which restores the base rate and
 * stops all motion. The offset is applied to the starting local position, held within -1..0
 * vertically and -2..2 horizontally.
 */
using UnityEngine;

public class T_A2C1E2CE : MonoBehaviour
{
    public T_F66BB3B4 m_spriteAnim;

    public int m_glideStartFrame = 5;

    public int m_glideEndFrame = 7;

    public float m_glideFramesPerSecond = 15f;

    public float m_minTimeBetweenGlides;

    public float m_maxTimeBetweenGlides;

    public float m_minGlideTime;

    public float m_maxGlideTime;

    public float m_dropAcceleration;

    public float m_climbAcceleration;

    private float m_glideTimer;

    private bool m_gliding;

    private float m_glideFrameRate;

    private float m_baseFramesPerSecond;

    private Vector2 m_acceleration = Vector2.zero;

    private Vector2 m_velocity;

    private Vector2 m_offset;

    private Vector3 m_startPosition;

    private void Start()
    {
        // Random first wait and random starting frame keep separate instances out of step.
        m_glideTimer = Random.Range(0f, m_maxTimeBetweenGlides);

        m_baseFramesPerSecond = m_spriteAnim.m_framesPerSecond;

        m_spriteAnim.SetCurrentFrame(Random.Range(0, m_spriteAnim.m_totalFrames));

        m_startPosition = transform.localPosition;
    }

    private void Update()
    {
        int currentFrame = m_spriteAnim.GetCurrentFrame();

        m_glideTimer -= Time.deltaTime;

        if (m_glideTimer <= 0f)
        {
            if (!m_gliding)
            {
                // Outside the window nothing starts. The timer stays at or below 0, so the check
                // repeats each frame until the sprite reaches the window.
                if (currentFrame >= m_glideStartFrame && currentFrame <= m_glideEndFrame)
                {
                    m_gliding = true;
                    m_glideFrameRate = m_glideFramesPerSecond;
                    m_spriteAnim.m_framesPerSecond = m_glideFramesPerSecond;

                    m_glideTimer = Random.Range(m_minGlideTime, m_maxGlideTime);

                    m_acceleration.y = -m_dropAcceleration;
                    // Horizontal acceleration is 0.75 of vertical. For example, m_dropAcceleration
                    // 2 gives (-1.5, -2).
                    m_acceleration.x = -m_dropAcceleration * 0.75f;
                }
            }
            else
            {
                m_gliding = false;
                m_spriteAnim.m_framesPerSecond = (m_baseFramesPerSecond * 1.5f);

                m_glideTimer = Random.Range(m_minTimeBetweenGlides, m_maxTimeBetweenGlides);

                m_acceleration.y = m_climbAcceleration;
                m_acceleration.x = m_climbAcceleration * 0.75f;
                // Only vertical velocity is zeroed, so the climb starts from rest while horizontal
                // drift carries on.
                m_velocity.y = 0f;
            }
        }

        if (m_gliding)
        {
            if (m_glideFrameRate > 0f)
            {
                // Passing the end frame reverses playback and snaps back to the end frame. With a
                // window of 5..7, frames run 5, 6, 7, then 7, 6, 5, and so on.
                if (currentFrame > m_glideEndFrame)
                {
                    m_glideFrameRate = -m_glideFrameRate;
                    m_spriteAnim.SetCurrentFrame(m_glideEndFrame);
                }
            }
            else
            {
                if (currentFrame < m_glideStartFrame)
                {
                    m_glideFrameRate = -m_glideFrameRate;
                    m_spriteAnim.SetCurrentFrame(m_glideStartFrame);
                }
            }

            m_spriteAnim.m_framesPerSecond = m_glideFrameRate;
        }

        m_velocity += m_acceleration * Time.deltaTime;
        m_offset += m_velocity * Time.deltaTime;

        // Reaching the start height ends the climb. Motion stops and the base frame rate returns.
        if (m_offset.y > 0f)
        {
            m_offset.y = 0f;
            m_acceleration.y = 0f;
            m_velocity.y = 0f;
            m_spriteAnim.m_framesPerSecond = m_baseFramesPerSecond;
            m_acceleration.x = 0f;
            m_velocity.x = 0f;
        }

        // At the lowest point motion stops, but the frame swing goes on until the glide timer runs
        // out.
        if (m_offset.y < -1f)
        {
            m_offset.y = -1f;
            m_acceleration.y = 0f;
            m_velocity.y = 0f;
            m_acceleration.x = 0f;
            m_velocity.x = 0f;
        }

        // Only the position is clamped horizontally. Velocity keeps building, so the offset stays
        // pinned at the limit.
        if (m_offset.x < -2f)
        {
            m_offset.x = -2f;
        }

        if (m_offset.x > 2f)
        {
            m_offset.x = 2f;
        }

        Vector3 pos = m_startPosition;
        pos.y += m_offset.y;
        pos.x += m_offset.x;

        transform.localPosition = pos;
    }
}
