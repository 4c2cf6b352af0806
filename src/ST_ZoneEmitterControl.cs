/*
 * Trigger zone under an ST_SoundEmitter that fires its m_perams string on the "Emitter" event
 * channel when the main character enters. Each instance registers EmitterTriggerHit on that
 * channel at Start, when an event manager exists, and removes it in OnDestroy. The handler reads
 * the string as "Emitter <name> <command> [argument]" and finds the first emitter in
 * ST_SoundEmitter.s_emitters with that name. It then plays or stops that emitter, sets its volume,
 * or rewrites the fire string of a zone under it.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class ST_ZoneEmitterControl : MonoBehaviour
{
    public bool m_anchor = false;
    private Color m_colorCube;
    private Vector3 m_Origin = new Vector3(0.0f, 0.0f, 0.0f);
    private Vector3 m_Rotation = new Vector3(0.0f, 0.0f, 0.0f);

    [Tooltip("Event Perameters:Emitter [Emitter Name] [Play,Stop,Volume,Perams] [Optional]")]
    public string m_perams;
    public const string c_callbackName = "Emitter";
    private ST_SoundEmitter m_emitter = null;

    void Start()
    {
        m_emitter = this.transform.GetComponentInParent<ST_SoundEmitter>();
        // Without a parent emitter the zone logs a warning and destroys its GameObject. Destroy
        // takes effect after this frame, so the rest of Start still runs and registers the
        // callback, which OnDestroy then removes.
        if(m_emitter == null)
        {
            CoreUtils.Logger.WarningMsg(this.name + " must exist under an Emitter");
            Destroy(gameObject);
        }
        this.GetComponent<BoxCollider>().isTrigger = true;
        m_colorCube = Color.grey;
        m_Origin = transform.position;
        m_Rotation = transform.eulerAngles;

        if(ST_Manager.Instance != null && ST_Manager.Instance.m_eventManager != null)
        {
            ST_Manager.Instance.m_eventManager.RegisterCallback(c_callbackName, new ST_EventManager.EventCallback(EmitterTriggerHit));
        }
    }

    void OnDestroy()
    {
        if(ST_Manager.Instance != null && ST_Manager.Instance.m_eventManager != null)
        {
            ST_Manager.Instance.m_eventManager.RemoveCallback(c_callbackName, new ST_EventManager.EventCallback(EmitterTriggerHit));
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if(ST_Manager.Instance != null && ST_Manager.Instance.m_mainCharacter != null 
            && other.gameObject == ST_Manager.Instance.m_mainCharacter.gameObject 
            && ST_Manager.Instance.m_eventManager != null)
        {
            // The whole m_perams string is fired unchanged and parsed by EmitterTriggerHit on the
            // receiving side.
            ST_Manager.Instance.m_eventManager.FireCallbacks(c_callbackName, m_perams);
        }
    }

    /// <summary>
    /// Replaces the string this zone fires on its next trigger; the PERAMS command uses it.
    /// </summary>
    public void setPerams(string _s)
    {
        m_perams = _s;
    }

    public void EmitterTriggerHit(string _emitterString)
    {
        //Emitter [Name] [Play,Stop,Volume?]
        string[] perams = _emitterString.Split(' ');
        // The first word is compared ignoring case, but the emitter name at index 1 must match a
        // GameObject name exactly.
        if (perams.Length > 1 && perams[0].Equals(c_callbackName, System.StringComparison.CurrentCultureIgnoreCase))
        {
            ST_SoundEmitter foundEmitter = null;
            for (int i = 0; i < ST_SoundEmitter.s_emitters.Count; i++)
            {
                if(ST_SoundEmitter.s_emitters[i].name.Equals(perams[1]))
                {
                    foundEmitter = ST_SoundEmitter.s_emitters[i];
                    break;
                }
            }
            // A string with a name but no command does nothing. Commands are upper-cased before
            // matching, so "play" and "Play" both work.
            if(foundEmitter != null && perams.Length > 2)
            {
                switch(perams[2].ToUpper())
                {
                    case "PLAY":
                        // If the time argument is missing or fails invariant-culture float
                        // parsing, -1 is passed to PlayCriSound instead.
                        float playTime;
                        if (perams.Length > 3)
                        {
                            if (float.TryParse(perams[3], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out playTime))
                            {
                                foundEmitter.PlayCriSound(false, playTime);
                            }
                            else
                            {
                                foundEmitter.PlayCriSound(false, -1);
                            }
                        }
                        else
                        {
                            foundEmitter.PlayCriSound(false, -1);
                        }
                        break;

                    case "STOP":
                        // Parsing works as for PLAY: "Emitter Rain Stop 2.5" passes 2.5 to
                        // StopCriSound, and a missing or unparsable time passes -1.
                        if (perams.Length > 3)
                        {
                            float stopTime;
                            if (float.TryParse(perams[3], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out stopTime))
                            {
                                foundEmitter.StopCriSound(false, stopTime);
                            }
                            else
                            {
                                foundEmitter.StopCriSound(false, -1);
                            }
                        }
                        else
                        {
                            foundEmitter.StopCriSound(false, -1);
                        }
                        break;

                    case "VOLUME":
                        if (perams.Length > 3)
                        {
                            float volumeLevel;
                            if (float.TryParse(perams[3], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out volumeLevel))
                            {
                                // The parsed volume is clamped to the range 0 to 1, so "1.5"
                                // becomes 1 and "-0.2" becomes 0. If no value is given, the
                                // command is ignored without a warning.
                                volumeLevel = Mathf.Clamp(volumeLevel, 0, 1);
                                foundEmitter.setEmitterVolume(volumeLevel);
                            }
                            else
                            {
                                CoreUtils.Logger.WarningMsg("Set Volume on " + foundEmitter.name + " failed");
                            }
                        }
                        break;
                    case "PERAMS":
                        //outside trigger can set the perams that are fired when this parameter is triggerd
                        if(perams.Length > 3)
                        {
                            string newPerams = string.Empty;
                            // Rejoins words 3 onward with single spaces. For example, "Emitter
                            // Rain Perams Emitter Rain Stop" stores "Emitter Rain Stop" as the new
                            // fire string.
                            for(int nTemp = 3; nTemp < perams.Length - 1; nTemp++)
                            {
                                newPerams += perams[nTemp] + " ";
                            }
                            newPerams += perams[perams.Length - 1];
                            // The search includes inactive children, and only the first
                            // ST_ZoneEmitterControl found under the emitter is updated.
                            foundEmitter.GetComponentInChildren<ST_ZoneEmitterControl>(true).setPerams(newPerams);
                        }
                    break;
                }
            }
        }
    }
}
