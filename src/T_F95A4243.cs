/*
 * Wraps one CriAtom sound source as a reusable voice that outside code controls through a ticket
 * number. Methods that take a ticket act only when it matches the id stored here. Init resets the
 * source to the defaults from T_E8819104.Singleton, setNewValues loads a cue and its parameters,
 * and Play starts it and returns a fresh id that the caller must use from then on. Frame must be
 * called every frame to drive the state machine: kStarting steps the volume up, kPlaying counts
 * loops and runs a timed fade-in, and kStopping fades out, then stops and resets the source.
 * SetTime restarts playback at a new position through the same play path.
 */
using UnityEngine;

//---------------------------------------------------------------------------------------------------
///<summary>
///T_F95A4243.cs
///
///Plugged into a 3D AudioSource which is used to make any object able to play a ADX sound
///
///This script handles all 3D manipulation for ADX SOUND EFFECTS. The goal here is to make sound design maximum flexibilty for the designer by indirecting (abstraction) any further away from our adx2 AtomPlayer.
///This script revolves around the unique ticket ID and blocks any rogue sound classes from manipluating and changing another sound classes parameters.
///</summary>
//---------------------------------------------------------------------------------------------------

public class T_F95A4243 : ScriptableObject
{

    public enum ePlayStatus
    {
        kWaiting = 0,
        kStarting,
        kPlaying,
        kPaused,
        kStopping,
        kFading,
    };

    public enum eFadeDirection
    {
        kFadeUp = 0,
        kFadeDown
    };
    /// <summary>
    /// Shared by all instances, so ids are unique across every voice. CreateNewTicketID is its only
    /// writer.
    /// </summary>
    static uint s_NEXTVALIDTICKET = 0;
    /// <summary>
    /// Fade timer pair. During a timed fade-in, m_fStartTime counts elapsed time up toward
    /// m_fStopTime. During a fade-out, both start at the fade length and m_fStartTime counts down.
    /// A negative value selects the fixed-step fade-out.
    /// </summary>
    float m_fStartTime = 0f;
    float m_fStopTime = 0f;
    /// <summary>
    /// Fraction of m_fOrigVol applied during fades. It persists between frames so the step fade-out
    /// can keep subtracting stopSpeed from it.
    /// </summary>
    float m_fCalcVolume = 1f;


    const float startSpeed = 0.3f;
    const float stopSpeed = 0.3f;

    float m_fFading = 1f;
    float m_fFadeSpeed = 1f;
    /// <summary>
    /// Target level that fades scale against; Init, setNewValues, SetVolume and Fade write it.
    /// </summary>
    float m_fOrigVol = 0f;
    public T_E8819104.ePriorityLevel m_priority = T_E8819104.ePriorityLevel.Low;
    eFadeDirection _eFadeDir = eFadeDirection.kFadeDown;
    /// <summary>
    /// Number of increments fadeStart takes to climb to m_fOrigVol.
    /// </summary>
    int _startSteps = 3;

    //properties
    public int LoopCount { get; set; }

    public CriAtomExPlayback playback { get; set; }
    public CriAtomEx.CueInfo cueInfo { get; set; }
    public CriAtomEx.CuePos3dInfo Info3d { get; set; }

    public ePlayStatus PlayState
    {
        get { return _eState; }
    }

    CriAtomSource _myAudioSource;
    public CriAtomSource AudioSource
    {
        // The getter is private, so outside code reaches the source through GetSource or
        // Manager_GetSource.
        private get { return _myAudioSource; }
        set { _myAudioSource = value; }
    }
    CriAtomEx3dSource _mySource3D;
    public CriAtomEx3dSource source3D
    {
        get { return _mySource3D; }
        private set { _mySource3D = value; }
    }

    /// <summary>
    /// TICKET ID
    /// </summary>
    uint m_ticketId { get; set; }
    public bool m_isActive = false;
    long m_lastTime = 0;

    public int nextBlockIndex { get; private set; }
    ePlayStatus _eState = ePlayStatus.kWaiting;


    public string Selector
    {
        get;
        private set;
    }
    public string Label
    {
        get;
        private set;
    }



    /// <summary>
    /// Each instance gets an id at creation; Init later replaces it with 0.
    /// </summary>
    public T_F95A4243()
    {
        CreateNewTicketID();
    }

    /// <summary>
    /// Does nothing when no source is assigned. The 3D source is created and attached once and kept
    /// across later Init calls. The stored id becomes 0, so the next Play must pass 0.
    /// </summary>
    public void Init()
    {
        if (AudioSource == null)
        {
            return;
        }
        if (source3D == null)
        {
            source3D = new CriAtomEx3dSource();
            AudioSource.player.Set3dSource(source3D);
        }
        AudioSource.loop = T_E8819104.Singleton.DefLoop;
        AudioSource.player.SetCuePriority(T_E8819104.Singleton.DefPriority);
        AudioSource.volume = T_E8819104.Singleton.DefVolume;
        AudioSource.pitch = T_E8819104.Singleton.DefPitch;
        AudioSource.cueName = string.Empty;
        LoopCount = 0;
        m_lastTime = 0;
        m_fCalcVolume = 1f;
        m_fFading = 1f;
        m_fOrigVol = 1f;
        m_fFadeSpeed = 0.3f; //in seconds
        _eState = ePlayStatus.kWaiting;
        m_ticketId = 0;
        Selector = string.Empty;
        Label = string.Empty;
        nextBlockIndex = -1;
        m_priority = T_E8819104.ePriorityLevel.Low;
    }



    /// <summary>
    /// Advances the sound by one frame according to its play state.
    /// </summary>
    public void Frame()
    {
        // Only kStarting, kPlaying and kStopping do work; kWaiting, kPaused and kFading leave the
        // sound untouched.
        switch (_eState)
        {
            case ePlayStatus.kStarting:
                {
                    fadeStart();
                    break;
                }
            case ePlayStatus.kPlaying:
                {
                    BGMLoop();
                    break;
                }
            case ePlayStatus.kStopping:
                {
                    BGMLoop();
                    fadeStop();
                    break;
                }
        }
    }

    void fadeStart()
    {
        //fade in
        if (_startSteps > 0)
        {
            // The step is a fixed share of the target. For example, with m_fOrigVol 1 and 3 steps
            // the step is 0.333. A source volume of 0.7 then gives 1.033, which is at least 1, so
            // the player is set to exactly 1 and the state becomes kPlaying.
            float newvol = m_fOrigVol / _startSteps;

            {
                if (AudioSource.volume + newvol >= m_fOrigVol)
                {
                    AudioSource.player.SetVolume(m_fOrigVol);
                    _eState = ePlayStatus.kPlaying;
                }
                else
                {
                    newvol = AudioSource.volume + newvol;
                    AudioSource.player.SetVolume(newvol);
                }

                AudioSource.player.UpdateAll();
            }
        }
    }

    //------------------------------------------------------------------
    // Setters
    //------------------------------------------------------------------
    void Manager_Play(float fadeInTime = -1f)
    {
        // Any nonzero count loops the source. BGMLoop only counts down positive values, so a
        // negative count loops until stopped.
        if (LoopCount > 0 || LoopCount < 0)
        {
            AudioSource.loop = true;
        }
        else
        {
            AudioSource.loop = false;
        }

        m_fFading = AudioSource.volume;
        // The player starts silent, and fadeStart or BGMLoop raises the level afterwards.
        AudioSource.player.SetVolume(0);
        m_fStartTime = 0;
        m_fStopTime = fadeInTime;
        // With a fade-in time, the source volume starts at 0 (elapsed 0 over the length) and
        // BGMLoop ramps it up. SetTime passes 0.3, so at 0.1 s per frame it reaches m_fOrigVol on
        // the third frame.
        if (fadeInTime > 0)
        {
            AudioSource.volume = m_fStartTime / m_fStopTime;
        }

        playback = AudioSource.Play();
        m_isActive = true;

        cueInfo = T_E8819104.GetCueInfo(AudioSource.cueSheet, AudioSource.cueName);
        Info3d = cueInfo.pos3dInfo;

        // Without a fade-in time the stepped fadeStart is used; a timed fade-in goes straight to
        // kPlaying, where BGMLoop runs the ramp.
        if (fadeInTime <= 0)
        {
            _eState = ePlayStatus.kStarting;
        }
        else
        {
            _eState = ePlayStatus.kPlaying;
        }
        AudioSource.player.UpdateAll();
    }

    //------------------------------------------------------------------
    public uint Play(uint ticket, float fadeInTime = -1)
    {
        // A match starts playback and reissues the id, so the ticket passed in stops working and
        // the caller must keep the returned one. A mismatch sets the stored id to 0 and returns 0.
        if (isValid(ticket))
        {
            Manager_Play(fadeInTime);
            return CreateNewTicketID();
        }
        else
        {
            m_ticketId = 0;
            return m_ticketId;
        }
    }
    //------------------------------------------------------------------
    public void Stop(uint ticket, float fadeOutTime = -1)
    {
        if (isValid(ticket))
        {
            // Both timers get the fade length so fadeStop can count m_fStartTime down to 0. The
            // default -1 picks the fixed-step fade instead.
            _eState = ePlayStatus.kStopping;
            m_fStartTime = fadeOutTime;
            m_fStopTime = fadeOutTime;
        }
    }

    public void Pause(uint ticket)
    {
        if (!isValid(ticket) || _eState == ePlayStatus.kStopping)
        {
            return; // we don't care, the ticket is dead or stopping
        }
        AudioSource.Pause(true);
        _eState = ePlayStatus.kPaused;
    }

    public bool isPaused()
    {

        return AudioSource.IsPaused();
    }

    public void Unpause(uint ticket)
    {
        if (!isValid(ticket))
        {
            return; // the ticket is dead
        }
        if (AudioSource.IsPaused())
        {
            // actually unpause
            AudioSource.Pause(false);
        }
        // A pending stop stays in kStopping, so the fade-out resumes rather than normal playback.
        if (_eState != ePlayStatus.kStopping)
        {
            _eState = ePlayStatus.kPlaying;
        }
    }

    /// <summary>
    /// This check has a side effect: a stopped, ended or failed source forces kStopping, so the
    /// next Frame fades it out and resets the voice. A voice with no source also counts as
    /// finished.
    /// </summary>
    public static bool isDonePlaying(T_F95A4243 ticketData)
    {
        if (ticketData != null && ticketData.AudioSource)
        {
            if (ticketData.AudioSource.status == CriAtomSource.Status.Stop ||
                ticketData.AudioSource.status == CriAtomSource.Status.PlayEnd ||
                ticketData.AudioSource.status == CriAtomSource.Status.Error)
            {
                ticketData._eState = ePlayStatus.kStopping;
                return true;
            }
        }
        else
        {
            return true; // a dead ticket is a finished one
        }
        return false;
    }

    public bool IsState(ePlayStatus state)
    {
        return _eState == state;
    }
    //--------------------------------------------------------------------------------

    //--------------------------------------------------------------------------------
    void BGMLoop()
    {
        //change back to loop state after intro
        if (LoopCount > 0)
        {
            // A playback time lower than the previous frame's means the cue wrapped around. For
            // example, LoopCount 2 drops to 1 on the first wrap and to 0 on the second, which
            // turns looping off so the current pass is the last.
            if (AudioSource.time < m_lastTime && LoopCount > 0)
            {
                LoopCount--;
            }
            if (LoopCount == 0)
                AudioSource.loop = false;
            m_lastTime = AudioSource.time;
        }

        // Timed fade-in started by Manager_Play. The fraction is elapsed time over length, clamped
        // at 1, after which both timers are cleared so the ramp stops running.
        if (m_fStopTime > 0 && IsState(ePlayStatus.kPlaying))
        {
            m_fStartTime += Time.deltaTime;
            m_fCalcVolume = m_fStartTime / m_fStopTime;

            if (m_fCalcVolume >= 1)
            {
                m_fCalcVolume = 1;
                m_fStartTime = 0;
                m_fStopTime = 0;
                AudioSource.volume = m_fOrigVol;
            }
            else
            {
                AudioSource.volume = m_fOrigVol * m_fCalcVolume;
            }
        }
    }

    void fadeStop()
    {
        // The fixed-step path removes stopSpeed per frame. From 1 it goes to 0.7, 0.4, 0.1 and
        // then -0.2, which stops the sound on the fourth frame.
        if (m_fStartTime < 0)
        {
            //skip the dividing by 0
            m_fCalcVolume -= stopSpeed;
            if (m_fCalcVolume <= 0)
            {
                // Leaves the voice in kWaiting with player and 3D parameters reset, the 3D source
                // reattached, the timers and fade fraction at their defaults, and m_isActive
                // false.
                _eState = ePlayStatus.kWaiting;
                AudioSource.Stop();
                AudioSource.player.ResetParameters();
                source3D.ResetParameters();
                AudioSource.player.Update(playback);
                AudioSource.player.Set3dSource(source3D);
                source3D.Update();
                m_isActive = false;
                m_fCalcVolume = 1f;
                m_fStartTime = 0f;
                m_fStopTime = 0f;
            }
            else
            {
                AudioSource.volume = m_fOrigVol * m_fCalcVolume;
                AudioSource.player.UpdateAll();
            }
        }
        else
        {
            // In the timed path the fraction is remaining time over total. A 2 s fade at 0.5 s per
            // frame gives 0.75, 0.5, 0.25 and then 0, which stops the sound. A fade length of
            // exactly 0 yields -1 and stops on the first frame.
            m_fStartTime -= Time.deltaTime;
            if (m_fStopTime != 0)
            {
                m_fCalcVolume = m_fStartTime / m_fStopTime;
            }
            else
            {
                m_fCalcVolume = -1;
            }
            if (m_fCalcVolume <= 0)
            {
                _eState = ePlayStatus.kWaiting;
                AudioSource.Stop();
                AudioSource.player.ResetParameters();
                source3D.ResetParameters();
                AudioSource.player.Update(playback);
                AudioSource.player.Set3dSource(source3D);
                m_isActive = false;
                m_fCalcVolume = 1f;
                m_fStartTime = 0f;
                m_fStopTime = 0f;
            }
            else
            {
                AudioSource.volume = m_fOrigVol * m_fCalcVolume;
                AudioSource.player.UpdateAll();
            }
        }
    }

    public void SetPitch(uint ticket, float pitch)
    {
        if (isValid(ticket))
        {
            if (AudioSource != null)
            {
                AudioSource.pitch = pitch;
            }
        }
    }

    /// <summary>
    /// Acts only from kPlaying. Only an end volume of exactly 1 counts as a fade up. The end volume
    /// replaces m_fOrigVol, and the time goes to m_fFadeSpeed, or 0.3 when left at -1.
    /// </summary>
    void Fade(float endingVolume, float time = -1f)
    {
        if (_eState == ePlayStatus.kPlaying)
        {
            _eState = ePlayStatus.kFading;

            if (endingVolume == 1f)
            {
                _eFadeDir = eFadeDirection.kFadeUp;
            }
            else
                _eFadeDir = eFadeDirection.kFadeDown;
            m_fOrigVol = endingVolume;
            if (time != -1f)
            {
                m_fFadeSpeed = time;
            }
            else
            {
                m_fFadeSpeed = 0.3f;
            }
        }
    }

    //Sets volume
    public void SetVolume(uint ticket, float newVol)
    {
        if (isValid(ticket))
        {
            if (AudioSource != null)
            {
                // All three values are set together so that later fades, which multiply by
                // m_fOrigVol, continue from the new level.
                m_fCalcVolume = newVol;
                AudioSource.volume = newVol;
                m_fOrigVol = newVol; //to prevent a pop in after coming in from an instant fade
                AudioSource.player.UpdateAll();
            }
        }
    }
    //------------------------------------------------------------------
    public void AdvancePlayingSound(uint ticket, long advanceTime)
    {
        if (!isValid(ticket))
        {
            return;
        }

        // Only a running sound in kPlaying is moved. Note that isDonePlaying can itself switch the
        // state to kStopping here.
        if (!isDonePlaying(this) && _eState == ePlayStatus.kPlaying)
        {
            // A negative cue length skips the bound check. Otherwise, for example, length 10000,
            // current time 9000 and advance 2000 give 11000, which is not below 10000, so the
            // sound is stopped with the step fade.
            long totalTime = cueInfo.length;
            long currentTime = AudioSource.time;
            //if time goes over total time length, we must stop sound instead
            if (totalTime < 0 || (currentTime + advanceTime) < cueInfo.length)
            {
                // Passes the stored id, which matches because the caller's ticket was already
                // accepted.
                SetTime(this.m_ticketId, currentTime + advanceTime);
            }
            else
            {
                Manager_Stop();
            }
        }
    }
    public void SetTime(uint ticket, long newTime)
    {
        if (!isValid(ticket)) { return; }
        if (AudioSource != null)
        {
            if (newTime < 0)
            {
                return;
            }
            // Only a sound in kPlaying is restarted. Otherwise the new time is just stored as the
            // start point for the next play.
            if (!isDonePlaying(this) && _eState == ePlayStatus.kPlaying)
            {
                long totalTime = cueInfo.length;
                long currentTime = AudioSource.time;
                //if time goes over total time length, we must stop sound instead
                if (totalTime < 0 || newTime < cueInfo.length)
                {

                    int blockidx = -1;

                    // A next block queued by setBlockIndex is used when above 0. Otherwise the
                    // playback's current block is taken, and a non-negative index makes the
                    // restart begin in that block.
                    if (nextBlockIndex > 0)
                    {
                        blockidx = nextBlockIndex;
                    }
                    else
                    {
                        blockidx = playback.GetCurrentBlockIndex();
                    }
                    // The source is stopped and replayed from the new start time. The stored
                    // selector and label are applied again, the replay fades in over startSpeed
                    // seconds, and the ticket is not reissued.
                    AudioSource.Stop();
                    if (blockidx >= 0)
                    {
                        AudioSource.player.SetFirstBlockIndex(blockidx);
                    }

                    AudioSource.startTime = (int)newTime;
                    SetSelectorLabel(Selector, Label);
                    Manager_Play(startSpeed);
                }
                else
                {
                    Manager_Stop();
                }
            }
            else
            {
                AudioSource.startTime = (int)newTime;
            }
        }
    }

    //------------------------------------------------------------------
    public void SetPan(float value)
    {
        // Takes no ticket and acts on any assigned source.
        if (AudioSource != null)
        {
            AudioSource.pan3dAngle = value;
        }
    }

    public void setAisacValue(uint ticket, string controlName, float newValue)
    {
        if (isValid(ticket) &&
            !string.IsNullOrEmpty(controlName))
        {
            CriAtomEx.AisacControlInfo[] info;
            CriAtomExAcb acb;

            // A cue sheet is needed to find the ACB. Every usable AISAC control with the given
            // name receives the value, and the playback is updated.
            if (!string.IsNullOrEmpty(AudioSource.cueSheet))
            {
                acb = CriAtom.GetAcb(AudioSource.cueSheet);
            }
            else
            {
                return;
            }
            info = acb.GetUsableAisacControlList(cueInfo.name);
            for (int i = 0; i < info.Length; i++)
            {
                if (info[i].name == controlName)
                {
                    AudioSource.player.SetAisac(info[i].name, newValue);
                    AudioSource.player.Update(playback);
                }
            }
        }
    }

    public void setNewValues(uint ticket, T_E8819104.CriPlayParams playParam)
    {
        CriAtomEx.CueInfo info;
        CriAtomEx.AisacControlInfo[] aisacInfo;

        if (isValid(ticket))
        {
            // A non-empty result from Exists is taken as the cue name to use; an empty result only
            // logs a warning.
            if (string.Empty != T_E8819104.Singleton.Exists(playParam.ClipName, playParam.cueSheet))
            {

                playParam.ClipName = T_E8819104.Singleton.Exists(playParam.ClipName, playParam.cueSheet);
                CriAtomExAcb acb = CriAtom.GetAcb(playParam.cueSheet);
                info = T_E8819104.GetCueInfo(playParam.cueSheet, playParam.ClipName);

                // The cue info's id and name overwrite the caller's values in playParam.
                playParam.ClipID = info.id;
                playParam.ClipName = info.name;


                // Looping is cleared here; the LoopCount set at the end is what Manager_Play later
                // turns into looping.
                AudioSource.gameObject.SetActive(true);
                AudioSource.loop = false;

                AudioSource.cueName = playParam.ClipName;
                AudioSource.cueSheet = playParam.cueSheet;
                AudioSource.volume = playParam.VolumeModifier;
                m_fOrigVol = playParam.VolumeModifier;
                AudioSource.pitch = playParam.Pitch;
                // With a follow object the source becomes its child. The local position is zeroed
                // in both cases.
                if (playParam.FollowObject != null)
                {
                    AudioSource.gameObject.transform.parent = playParam.FollowObject.transform;
                }
                m_priority = playParam.Priority;
                AudioSource.player.SetCuePriority((int)m_priority);
                AudioSource.gameObject.transform.localPosition = Vector3.zero;

                // A cue whose max distance is 0 is never 3D positioned, whatever SpatialBlend
                // says.
                if (info.pos3dInfo.maxDistance == 0)
                {
                    AudioSource.use3dPositioning = false;
                }
                else
                {
                    AudioSource.use3dPositioning = playParam.SpatialBlend;
                }
                if (!string.IsNullOrEmpty(playParam.AisacName))
                {
                    // Only the first matching AISAC control is set.
                    aisacInfo = acb.GetUsableAisacControlList(info.name);
                    for (int i = 0; i < aisacInfo.Length; i++)
                    {
                        if (aisacInfo[i].name == playParam.AisacName)
                        {
                            AudioSource.player.SetAisac(aisacInfo[i].name, playParam.AisacValue);
                            break;
                        }
                    }
                }



                // Selector and label are applied only as a pair.
                if (!string.IsNullOrEmpty(playParam.Selector) &&
                   !string.IsNullOrEmpty(playParam.Label))
                {
                    SetSelectorLabel(playParam.Selector, playParam.Label);
                }

                LoopCount = playParam.LoopCount;
            }
            else
            {
                CoreUtils.Logger.WarningMsg("setValues(criPlayerPerams t) with " + playParam.cueSheet + " and " + playParam.ClipName + " Cuesheet does not exist: Check Banks");
            }
        }
        // The player is updated even when the ticket did not match.
        AudioSource.player.UpdateAll();
    }

    /// <summary>
    /// Stores the pair so SetTime can apply it again after a restart. An empty selector or label
    /// leaves the stored pair unchanged.
    /// </summary>
    public void SetSelectorLabel(string selector, string label)
    {
        if (!string.IsNullOrEmpty(selector) &&
            !string.IsNullOrEmpty(label))
        {
            AudioSource.player.SetSelectorLabel(selector, label);
            Selector = selector;
            Label = label;
            AudioSource.player.UpdateAll();

        }
    }

    public void setBlockIndex(uint ticket, int idx)
    {
        //if the playback already ended, then do not go to the next block and play sound
        if (playback.GetCurrentBlockIndex() < 0)
        {
            return;
        }

        // The ended-playback check runs before the ticket check. The stored index is what SetTime
        // uses when it restarts the sound.
        if (isValid(ticket))
        {
            playback.SetNextBlockIndex(idx);
            nextBlockIndex = idx;
        }
    }
    //------------------------------------------------------------------
    uint CreateNewTicketID()
    {
        // Zero is skipped on wraparound: at uint.MaxValue the increment gives 0, which becomes 1.
        // As a result, no issued id is 0, and 0 only matches after Init or a failed Play.
        s_NEXTVALIDTICKET++;
        if (s_NEXTVALIDTICKET == 0)
        {
            s_NEXTVALIDTICKET = 1;
        }
        m_ticketId = s_NEXTVALIDTICKET;
        return s_NEXTVALIDTICKET;
    }
    //------------------------------------------------------------------
    public bool isValid(uint ticket)
    {
        if (ticket == m_ticketId)
        {
            return true;
        }
        return false;
    }

    //------------------------------------------------------------------
    public CriAtomSource GetSource(uint ticket)
    {
        if (isValid(ticket))
        {
            return AudioSource;
        }
        return null; // none
    }

    /// <summary>
    /// The Manager_ methods skip the ticket check.
    /// </summary>
    public CriAtomSource Manager_GetSource()
    {
        return AudioSource;
    }

    public uint Manager_GetToken()
    {
        return m_ticketId;
    }

    public void Manager_Stop(float fadeOut = -1f)
    {
        // The state changes even without a source, but the timers are set only when one exists.
        _eState = ePlayStatus.kStopping;
        if (AudioSource != null)
        {
            m_fStartTime = fadeOut;
            m_fStopTime = fadeOut;
        }
    }

    void OnDestroy()
    {
        if (AudioSource != null)
        {
            // Logs the name of every transform under the source's root as an error, then releases
            // the 3D source.
            Transform[] components = AudioSource.transform.root.GetComponentsInChildren<Transform>();
            foreach (Transform c in components)
            {
                Debug.LogError("Transform: " + c.name);
            }
        }
        Dispose3DSource();
    }
    public void Dispose3DSource()
    {
        // The field is cleared after Dispose, so a second call does nothing and the next Init
        // creates a new 3D source.
        if (source3D != null)
        {
            source3D.Dispose();
            source3D = null;
        }
    }
}
