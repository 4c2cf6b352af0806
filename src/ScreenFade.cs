/*
 * Full-screen fade drawn by a RawImage tinted between clear and a chosen colour. Awake stores the
 * instance statically and starts fully clear. The static SetFade then changes the fade from
 * anywhere, and does nothing until an instance has woken.
 */
using UnityEngine.UI;
using UnityEngine;

public class ScreenFade : UnityEngine.MonoBehaviour {
  private float m_fadeAmount;
  public UnityEngine.UI.RawImage texture;
  private UnityEngine.Color m_fadeColor = UnityEngine.Color.black;

  public ScreenFade() {}
  private void Awake() {
    ScreenFade.s_instance = this;
    ScreenFade.SetFade(0.0f, UnityEngine.Color.black);
  }
  public static void SetFade(float amount, UnityEngine.Color color) {
    if ((UnityEngine.Object)ScreenFade.s_instance == (UnityEngine.Object)null)
      return;
    ScreenFade.s_instance.m_fadeAmount = amount;
    ScreenFade.s_instance.m_fadeColor = color;
    if ((UnityEngine.Object)ScreenFade.s_instance.texture == (UnityEngine.Object)null)
      return;
    ((Graphic)ScreenFade.s_instance.texture).color = UnityEngine.Color.Lerp(UnityEngine.Color.clear, ScreenFade.s_instance.m_fadeColor, ScreenFade.s_instance.m_fadeAmount);
    // Only an amount of exactly 0 disables the image so it stops drawing; any other value,
    // negative ones included, keeps it enabled.
    if (0.0f == amount) {
      if ((UnityEngine.Object)ScreenFade.s_instance.texture != (UnityEngine.Object)null)
        ((Behaviour)ScreenFade.s_instance.texture).enabled = false;
    } else if ((UnityEngine.Object)ScreenFade.s_instance.texture != (UnityEngine.Object)null && !((Behaviour)ScreenFade.s_instance.texture).enabled)
      ((Behaviour)ScreenFade.s_instance.texture).enabled = true;
  }
  /// <summary>
  /// Set by Awake; the ScreenFade that wakes last overwrites it.
  /// </summary>
  private static ScreenFade s_instance = (ScreenFade) null;
}
