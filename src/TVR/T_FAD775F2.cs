/*
 * Pushes an AISAC value to the T_E8819104 singleton's setSoundAisac on each timeline update once
 * playback reaches the event's active start, and once more when the event ends. The end call uses
 * a value evaluated from a T_B624DE1 keyed curve rather than the stored aisacValue. Nothing is
 * sent while the singleton is null.
 */
namespace TVR
{
 using BRAROTOR; using BRAROTOR._157877B0D;

 using UnityEngine;

 /// <summary>
 /// Timeline event that sets a sound cue's AISAC parameter value while the timeline plays.
 /// </summary>
 public class T_FAD775F2 : T_7EEB648C
 {
  float m_aisacValue = 0;
  string m_soundReference = string.Empty;
  string m_SoundCueSheetReference = string.Empty;
  string m_aisacName = string.Empty;

  /// <summary>
  /// Sent by Ended; stays 1 if no T_B624DE1 keyed property is found.
  /// </summary>
  float m_preTransitionAisacValue = 1;

  public string soundReference
  {
   get { return m_soundReference; }
   set { m_soundReference = value; }
  }

  public string SoundCueSheetReference
  {
   get { return m_SoundCueSheetReference; }
   set { m_SoundCueSheetReference = value; }
  }
  
  public string aisacName
  {
   get { return m_aisacName; }
   set { m_aisacName = value; }
  }

  public float aisacValue
  {
   get { return m_aisacValue; }
   set
   {
    // Writes are dropped while no AISAC name is set, so assign aisacName first; values are clamped
    // to 0..1, e.g. 1.4 becomes 1.
    if (!string.IsNullOrEmpty(m_aisacName))
    {
     if (value < 0)
      value = 0;
     else if (value > 1)
      value = 1; 

     m_aisacValue = value;
    }
   }
  }

  protected override void UpdateTime(T_156BDACC.TimelineInfo _TimelineInfo)
  {
   base.UpdateTime(_TimelineInfo);
   
   if (T_E8819104.Singleton == null)
    return;

   if (_TimelineInfo.IsPlaying())
   {
    // Sends on every update from the start time on, not just once.
    if (TimeOnOrAfterActiveStartTime(_TimelineInfo.CurrentTime))
    {
     if (T_E8819104.Singleton != null && m_soundReference != null && m_SoundCueSheetReference != null)
     {
      T_E8819104.Singleton.setSoundAisac(m_soundReference, m_SoundCueSheetReference, m_aisacName, m_aisacValue);
     }
    }
   }
  }

  // On end, apply the keyed curve's value at the active end time.
  public override void Ended()
  {
   base.Ended();

   if (T_E8819104.Singleton != null)
   {
    for (int i = 0; i < keyedProperties.Count; i++)
    {
     object _keyedProperty = keyedProperties[i];

     if (_keyedProperty is T_B624DE1)
     {
      T_B624DE1 _binding = (T_B624DE1)_keyedProperty;

      // If several keyed properties match, the last one's value wins.
      m_preTransitionAisacValue = _binding.fVal.EvaluateCurve(activeEndTime);
     }
    }

    if (m_soundReference != null && m_SoundCueSheetReference != null)
    {
     T_E8819104.Singleton.setSoundAisac(m_soundReference, m_SoundCueSheetReference, m_aisacName, m_preTransitionAisacValue);
    }
   }
  }
 }
}
