/*
 * Slides a UI panel between a shown and a hidden position, either animated over frames or at once.
 * SlidePanel and the ToggleHideShow methods queue a pending X/Y distance and a signed speed
 * through AddOffset. Update then consumes that distance each frame until both axes reach zero and
 * calls m_callback with this object. JumpPanel applies the offset plus any pending distance in one
 * step and clears the slide state. The hide direction is m_offScreenDir, and the show direction is
 * the eUIDirection whose integer value is its negation.
 */
using UnityEngine;

public class CC_MainMenu_G_FizzSlider : MonoBehaviour
{
    /// <summary>
    /// Only this transform's localScale is read, and it serves as the slide distance: its x for
    /// left and right moves, its y for up and down moves.
    /// </summary>
    public Transform m_sliderDistance;

    public System.Action<GameObject> m_callback;

    public bool m_sliding = false;

    private float m_distX;
	private float m_distY;

    private float m_currentSlideSpeed;

	public float m_slideSpeed = 100f;
    public eUIDirection m_offScreenDir = eUIDirection.kDown;
    public bool m_showing = true;
		
	public void Update()
	{
        if (m_sliding)
        {
            Vector3 destPos = transform.localPosition;

            // One signed speed drives both axes. An axis steps only while its remaining distance
            // has the speed's sign and is longer than one frame's step; otherwise the rest is
            // applied at once. Example: speed -100 and deltaTime 0.02 give a step of -2, so distY
            // -50 becomes -48 and the panel moves down 2 units.
            if(m_distX * m_currentSlideSpeed > 0 && Mathf.Abs(m_distX) > Mathf.Abs(Time.deltaTime * m_currentSlideSpeed))
            {
                destPos.x += Time.deltaTime * m_currentSlideSpeed;
                m_distX -= Time.deltaTime * m_currentSlideSpeed;
            }
            else
            {
                destPos.x += m_distX;
                m_distX = 0;
            }

            if (m_distY * m_currentSlideSpeed > 0 && Mathf.Abs(m_distY) > Mathf.Abs(Time.deltaTime * m_currentSlideSpeed))
            {
                destPos.y += Time.deltaTime * m_currentSlideSpeed;
                m_distY -= Time.deltaTime * m_currentSlideSpeed;
            }
            else
            {
                destPos.y += m_distY;
                m_distY = 0;
            }

            transform.localPosition = destPos;

            // The else branches assign exactly 0, so this test is reached and the callback fires
            // once for each finished slide.
            if(m_distX == 0 && m_distY == 0)
            {
                if (m_callback != null)
                {
                    m_callback(gameObject);
                }

                m_sliding = false;
            }
        }
	}

    public void ToggleHideShow()
    {
        if (m_showing)
        {
            SlidePanel(m_offScreenDir);
        }
        else
        {
            SlidePanel((eUIDirection)((int)m_offScreenDir*-1));
        }

        m_showing = !m_showing;
    }

    public void ToggleHideShow(bool newState)
    {
        if (newState == m_showing)
        {
            // Returns before moving if the panel is already in the requested state, so repeated
            // calls don't stack offsets.
            return;
        }
        if (!newState)
        {
            SlidePanel(m_offScreenDir);
        }
        else
        {
            SlidePanel((eUIDirection)((int)m_offScreenDir * -1));
        }

        m_showing = newState;
    }

    public void OnHideShowClicked()
    {
        ToggleHideShow();
    }

	public void SlidePanel(eUIDirection slideDir)
    {
        switch(slideDir)
        {
            case eUIDirection.kUp:
                AddOffset(0, m_sliderDistance.localScale.y, m_slideSpeed);
                break;
            case eUIDirection.kDown:
                AddOffset(0, m_sliderDistance.localScale.y * -1, m_slideSpeed * -1);
                break;
            case eUIDirection.kLeft:
                AddOffset(m_sliderDistance.localScale.x * -1, 0, m_slideSpeed * -1);
                break;
            case eUIDirection.kRight:
                AddOffset(m_sliderDistance.localScale.x, 0, m_slideSpeed);
                break;
        }
	}

    private void AddOffset(float distance1, float distance2, float speed)
    {
        // Distances accumulate rather than replace, so a toggle mid-slide reverses from the
        // current point. Example: a hide queues y distance -50; after moving -25, -25 remains;
        // showing adds +50, giving +25, and the panel ends at its start.
        m_distX += distance1;
        m_distY += distance2;
        m_currentSlideSpeed = speed;
        m_sliding = true;
    }

    /// <summary>
    /// Immediately move the UI for showing and hiding.
    /// </summary>
    /// <param name="newState">New state of the panel. True to show, false to hide.</param>
    public void JumpPanel(bool newState)
    {
        if (newState == m_showing)
        {
            return;
        }

        if (!newState)
        {
            JumpPanel(m_offScreenDir);
        }
        else
        {
            JumpPanel((eUIDirection)((int)m_offScreenDir * -1));
        }

        m_showing = newState;
    }

    /// <summary>
    /// Immediately move the UI for showing and hiding.
    /// </summary>
    /// <param name="slideDir">Direction the UI is moved from the offset.</param>
    public void JumpPanel(eUIDirection slideDir)
    {
        switch (slideDir)
        {
            case eUIDirection.kUp:
                JumpPanel(0, m_sliderDistance.localScale.y);
                break;
            case eUIDirection.kDown:
                JumpPanel(0, m_sliderDistance.localScale.y * -1);
                break;
            case eUIDirection.kLeft:
                JumpPanel(m_sliderDistance.localScale.x * -1, 0);
                break;
            case eUIDirection.kRight:
                JumpPanel(m_sliderDistance.localScale.x, 0);
                break;
        }
    }

    /// <summary>
    /// Immediately move the UI for showing and hiding from a specified offset.
    /// </summary>
    public void JumpPanel(float distance1, float distance2)
    {
        //Immediately move the item up or down from offsets.
        Vector3 destPos = transform.localPosition;
        // Adding the pending m_distX/m_distY first lands the panel where an unfinished slide would
        // have ended, then the new offset is applied.
        destPos.x += distance1 + m_distX;
        destPos.y += distance2 + m_distY;
        transform.localPosition = destPos;

        //Reset the object to be ready for use later.
        m_distX = 0;
        m_distY = 0;
        m_sliding = false;

        if (m_callback != null)
        {
            m_callback(gameObject);
        }
    }
}
