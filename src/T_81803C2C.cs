/*
 * Changes a renderer's material: SetReminder swaps the main texture, skipping null or the texture
 * already set, and SetAlpha rewrites only the alpha of "_Color" while keeping its RGB.
 */
using UnityEngine;

public class T_81803C2C : MonoBehaviour
{
    public void SetReminder(Texture nextReminder)
    {
        if (m_reminderRenderer.material.mainTexture == nextReminder)
        {
            return;
        }

        if (nextReminder != null)
        {
            m_reminderRenderer.material.mainTexture = nextReminder;
        }
    }

    public void SetAlpha(float alpha)
    {
        Color tempColor = m_reminderRenderer.material.color;
        tempColor.a = alpha;

        m_reminderRenderer.material.SetColor("_Color", tempColor);
    }

    public Renderer m_reminderRenderer;
}
