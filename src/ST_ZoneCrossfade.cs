/*
 * Box trigger zone that swaps the cue of the ST_SoundEmitter on itself or a parent when the main
 * character enters. The current sound fades out over m_fadeOutTime, the new cue and sheet are
 * stored, and playback fades back in over m_fadeInTime.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class ST_ZoneCrossfade : MonoBehaviour
{
    public string m_cueName = string.Empty;
    public ST_SoundEmitter.eCueSheet m_CueSheetName = ST_SoundEmitter.eCueSheet.Global;
    public float m_fadeOutTime = 1;
    public float m_fadeInTime = 1;

    private ST_SoundEmitter m_emitter = null;
    private Vector3 m_Origin = new Vector3(0.0f, 0.0f, 0.0f);

    public bool m_anchor = false;
    private Color m_colorCube;
    private Vector3 m_Rotation = new Vector3(0.0f, 0.0f, 0.0f);

    void Start()
    {
        // This is resolved once at Start, and OnTriggerEnter uses it directly, so the zone assumes
        // an emitter exists on itself or a parent.
        m_emitter  = GetComponentInParent<ST_SoundEmitter>();
        this.GetComponent<Collider>().isTrigger = true;
    }

    void OnTriggerEnter(Collider other)
    {
        if(ST_Manager.Instance != null && ST_Manager.Instance.m_mainCharacter != null)
        {
            if(!string.IsNullOrEmpty(m_cueName) && other.gameObject.Equals(ST_Manager.Instance.m_mainCharacter.gameObject))
            {
                //Cross fade to new cue
                if(!(string.Equals(m_cueName, m_emitter.m_cueName)) || m_CueSheetName != m_emitter.m_sheet)
                {
                    m_emitter.StopCriSound(false, m_fadeOutTime);
                    m_emitter.m_cueName = m_cueName;
                    // The sheet is set first, so the cue limits are read from the new cue's sheet.
                    m_emitter.m_sheet = m_CueSheetName;
                    m_emitter.SetCueMinMax();
                    m_emitter.PlayCriSound(false, m_fadeInTime, 0);
                }
            }
            else
            {
                CoreUtils.Logger.WarningMsg("Please add a Cue Name for " + this.name + ": Will Not Crossfade");
            }
        }
    }
}
