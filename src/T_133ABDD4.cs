/*
 * Shows a highlight mesh only while this UI control is selected, and tells the shared highlight
 * manager when selection starts and ends. Update handles becoming selected, and LateUpdate handles
 * becoming deselected. While the control is selected, a random countdown runs, and each time it
 * expires a new random `_Frame` value is set on the highlight material.
 */
using UnityEngine;

public class T_133ABDD4 : ST_UISelectControl
{
    private MeshRenderer m_meshRenderer;
    public Vector2 m_animSpeed;
    private float m_animSpeedModifier;
    public Material m_highlightMaterial;

    // Use this for initialization
    protected override void Start ()
    {
        base.Start();
        m_meshRenderer = gameObject.GetComponent<MeshRenderer>();
        if(m_meshRenderer == null)
        {
            // Falls back to a child renderer so the highlight mesh may sit on a child object.
            m_meshRenderer = gameObject.GetComponentInChildren<MeshRenderer>();
        }

        if (m_meshRenderer != null)
        {
            m_meshRenderer.enabled = m_isSelected;
        }

    }

    private void SetupAnimation()
    {
        m_animSpeedModifier = Random.Range(m_animSpeed.x, m_animSpeed.y);
        // The integer overload excludes its upper bound, so the frame is 0 to 6.
        m_highlightMaterial.SetFloat("_Frame", (float)Random.Range(0, 7));
    }
	// Update is called once per frame
	protected override void Update ()
    {
        if(m_isSelected != m_previousSelected )
        {   
            if(m_meshRenderer != null)
            {
                m_meshRenderer.enabled = m_isSelected;
                SetupAnimation();                
                if(m_isSelected)
                {
                    T_4679B25C.s_highlightManager.SelectObject(this);  
                    // Only the selected case is recorded here, so LateUpdate can still see the
                    // "was selected, now not" state and deregister.
                    m_previousSelected = m_isSelected;
                }
            }
        }

        if (m_isSelected)
        {
            // When the timer drops below zero, SetupAnimation draws a new duration and frame. For
            // example, with `m_animSpeed` (1, 3), the frame changes every 1–3 seconds.
            m_animSpeedModifier -= Time.deltaTime;
            if (m_animSpeedModifier < 0.0f)
            {
                SetupAnimation();
            }
        }
	}

    protected void LateUpdate()
    {
        if (!m_isSelected && m_previousSelected)
        {
            T_4679B25C.s_highlightManager.DeselectObject(this);
            m_meshRenderer.enabled = m_isSelected;
            m_previousSelected = m_isSelected;
        }
    }
}
