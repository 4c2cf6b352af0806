/*
 * Holds one ST_Voice for its GameObject. When the object is destroyed, it logs the object and
 * parent names and disposes that voice's 3D source.
 */
using UnityEngine;

public class ST_VoiceTestLister : MonoBehaviour
{
    private ST_Voice m_Voice = null;
    public ST_Voice Voice
    {
        get
        {
            return m_Voice;
        }
        // The voice is write-once: after a non-null voice is stored, later assignments are ignored
        // until OnDestroy clears it.
        set
        {
            if (null != m_Voice)
            {
                return;
            }
            m_Voice = value;
        }
    }

    void OnDestroy()
    {
        CoreUtils.Logger.WarningMsg("The Audio Source GameObject was destroyed! Object name: " + gameObject.name);
        string parent = "Parent was: ";
        parent += transform.parent != null ? transform.parent.name : "No Parent";
        CoreUtils.Logger.WarningMsg(parent);

        if(Voice != null)
        {
            Voice.Dispose3DSource();
        }
        else
        {
            CoreUtils.Logger.WarningMsg("The voice for " + this.name + " was null!");
        }
        m_Voice = null;
    }
}
