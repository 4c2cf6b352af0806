using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A sound placed in the world: plays its cue from its cue sheet through the audio manager, on
/// start or when the listener comes within the cue's range. Zones under it change its cue, volume,
/// selector label and blend; the manager stops it to free a voice for a more important sound and
/// starts it again when one comes free.
/// </summary>
public class CriAudioEmitter : MonoBehaviour
{
    public enum eCueSheet
    {
        Global,
        E1PosterVO,
        E1Mixtape,
    }

    public static List<CriAudioEmitter> s_emitters = new List<CriAudioEmitter>();

    public string m_cueName = string.Empty;
    public eCueSheet m_sheet = eCueSheet.Global;
    public CriAudioManager.ePriorityLevel m_priority = CriAudioManager.ePriorityLevel.Low;
    public float m_volume = 1f;
    public int m_loopCount;
    public float m_spatialBlend = 1f;
    public bool isPlayOnStart = true;
    public bool isPlayByDistance;
    public float m_minDistance;
    public float m_maxDistance;

    private string m_selector = string.Empty;
    private string m_label = string.Empty;
    private CriAudioManager.PlayBackToken m_token;
    private uint m_playbackId;

    // The settings the emitter was placed with, which ResetEmitter brings back.
    private string m_startCueName;
    private eCueSheet m_startSheet;
    private float m_startVolume;
    private float m_startSpatialBlend;

    public bool IsPlaying
    {
        get { return m_token != null && m_token.GetVoice(m_playbackId) != null; }
    }

    void Awake()
    {
        s_emitters.Add(this);
    }

    void Start()
    {
        m_startCueName = m_cueName;
        m_startSheet = m_sheet;
        m_startVolume = m_volume;
        m_startSpatialBlend = m_spatialBlend;
        SetCueMinMax();
        if (isPlayOnStart && !isPlayByDistance)
        {
            PlayCriSound(true, CriAudioManager.DEFAULT_FADE);
        }
    }

    void OnDestroy()
    {
        StopCriSound(true, -1f);
        s_emitters.Remove(this);
    }

    void Update()
    {
        if (!isPlayByDistance || CriAudioManager.Singleton == null)
        {
            return;
        }
        float distance = Vector3.Distance(CriAudioManager.Singleton.m_cameraListenerPosition, transform.position);
        if (distance <= m_maxDistance)
        {
            PlayCriSound(false, CriAudioManager.DEFAULT_FADE);
        }
        else if (IsPlaying)
        {
            StopCriSound(false, CriAudioManager.DEFAULT_FADE);
        }
    }

    public bool contains(AudioVoice voice)
    {
        return voice != null && m_token != null && m_token.GetVoice(m_playbackId) == voice;
    }

    /// <summary>
    /// Plays the emitter's cue; true once it holds a voice. Unless forced, an emitter already
    /// playing keeps its voice; forced, it starts its cue again.
    /// </summary>
    public bool PlayCriSound(bool force, float fadeTime, long startTime = 0L)
    {
        if (IsPlaying)
        {
            if (!force)
            {
                return true;
            }
            StopCriSound(true, -1f);
        }
        if (CriAudioManager.Singleton == null || string.IsNullOrEmpty(m_cueName))
        {
            return false;
        }
        CriAudioManager.CriPlayParams playParams = new CriAudioManager.CriPlayParams(m_cueName, m_sheet.ToString(), gameObject, m_priority, m_volume, m_loopCount, 1f, m_spatialBlend > 0f, null, 0f, m_selector, m_label);
        m_playbackId = CriAudioManager.Singleton.PlaySound(playParams, ref m_token, m_playbackId, startTime, fadeTime);
        return IsPlaying;
    }

    /// <summary>
    /// Fades the emitter's voice out over fadeTime seconds (a negative time: the voice's own short
    /// fade); forced, it stops at once. The voice goes back to the manager when it has stopped.
    /// </summary>
    public void StopCriSound(bool force, float fadeTime)
    {
        if (IsPlaying)
        {
            m_token.GetVoice(m_playbackId).Stop(m_playbackId, force ? 0f : fadeTime);
        }
        m_token = null;
        m_playbackId = 0;
    }

    /// <summary>
    /// Takes the 3D range of the cue, when its sheet holds it.
    /// </summary>
    public void SetCueMinMax()
    {
        if (CriAudioManager.Singleton == null || string.IsNullOrEmpty(CriAudioManager.Singleton.Exists(m_cueName, m_sheet.ToString())))
        {
            return;
        }
        CriAtomEx.CueInfo info = CriAudioManager.GetCueInfo(m_sheet.ToString(), CriAudioManager.Singleton.Exists(m_cueName, m_sheet.ToString()));
        m_minDistance = info.pos3dInfo.minDistance;
        m_maxDistance = info.pos3dInfo.maxDistance;
    }

    public void ChangeSelectorLabel(string selector, string label)
    {
        m_selector = selector;
        m_label = label;
        if (IsPlaying)
        {
            m_token.GetVoice(m_playbackId).SetSelectorLabel(selector, label);
        }
    }

    public void setEmitterVolume(float volume)
    {
        m_volume = volume;
        if (IsPlaying)
        {
            CriAudioManager.Singleton.SetSoundVolume(m_token, m_playbackId, volume);
        }
    }

    /// <summary>
    /// Forgets its voice and takes back the cue, sheet, volume and blend it was placed with.
    /// </summary>
    public void ResetEmitter()
    {
        m_token = null;
        m_playbackId = 0;
        m_cueName = m_startCueName;
        m_sheet = m_startSheet;
        m_volume = m_startVolume;
        m_spatialBlend = m_startSpatialBlend;
        m_selector = string.Empty;
        m_label = string.Empty;
    }
}
