using UnityEngine;

/// <summary>
/// Moves this object by a scaled share of its parent's movement for a parallax effect.
/// </summary>
public class UI_Scroll_Track : MonoBehaviour
{
  //Anchored relative to the parent's position and offsets.
  public Transform m_parentTransform;
  
  //In a range where 1 is full speed and 0.5 will be half-speed in terms of scrolling.
  public float m_scale = 0.05f;

  private Vector3 m_startParentPosition;
  private Vector3 m_startObjectPosition;

  public void Awake()
  {
    // Start positions are captured once; moving either object afterwards is read as scroll offset.
    m_startParentPosition = m_parentTransform.localPosition;
    m_startObjectPosition = transform.localPosition;
  }

  public void Update()
  {
    Vector3 difference = (m_parentTransform.localPosition - m_startParentPosition);

    // Example: parent moved 200 units with scale 0.05 moves this object 10 units.
    transform.localPosition = difference * m_scale + m_startObjectPosition;
  }
}
