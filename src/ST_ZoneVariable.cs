/*
 * Box trigger zone that sets a sound-engine game variable to m_gameVarValue when the main
 * character enters. The value is written only if looking up m_gameVariableID returns a non-empty
 * name.
 */
using UnityEngine;

/// <summary>
/// This component is used to set Game Variables when the main character hits it
/// </summary>
[RequireComponent(typeof(BoxCollider))]
public class ST_ZoneVariable : MonoBehaviour 
{
    //the value to set the gamevariable to
    public float m_gameVarValue = 0.0f;

    //the gamevariable already set in the wwisegui
    public int m_gameVariableID = -1;

    public float m_alpha = 0.6f;

    //representation of if the gamevariable is valid
    private bool m_validGameVariable = false;

    private Color m_colorCube;

    void Start()
    {
        // Every collider is switched to a trigger, not only the required BoxCollider, so any extra
        // collider also reports entries instead of blocking movement.
        Collider[] list = GetComponents<Collider>();
        for(int i = 0; i < list.Length; i++)
        {
            list[i].isTrigger = true;
        }
        if (m_gameVariableID == -1)
        {   
            CoreUtils.Logger.WarningMsg("Game Var is not set for: " + this.name);
            m_validGameVariable = false;
        }
        else
        {
            m_validGameVariable = true;
        }

        m_colorCube = Color.magenta;
    }

    void OnTriggerEnter(Collider other)
    {
        // Any negative ID is rejected here, while Start flags only exactly -1. An ID of -5 is
        // marked valid in Start but still logs this warning on every entry.
        if (m_gameVariableID >= 0)
        {
            if (ST_Manager.Instance != null && ST_Manager.Instance.m_mainCharacter != null)
            {
                if (other.gameObject.Equals(ST_Manager.Instance.m_mainCharacter.gameObject))
                {
                    if (m_validGameVariable)
                    {
                        ST_SoundEngine.GameVariableInfo gameVar;
                        // The ID is narrowed to ushort, so only its low 16 bits are used; for
                        // example, 65537 is looked up as 1.
                        ST_SoundEngine.GetGameVariableInfo((ushort)m_gameVariableID, out gameVar);
                        if (!string.IsNullOrEmpty(gameVar.name))
                        {
                            ST_SoundEngine.SetGameVariable((uint)(ushort)m_gameVariableID, m_gameVarValue);
                        }
                        else
                        {
                            CoreUtils.Logger.WarningMsg("GameVar does not exist");
                        }
                    }
                }
            }
        }
        else
        {
            CoreUtils.Logger.WarningMsg("Game Var is not set. WILL NOT TRIGGER " + this.name);
        }
    }
}
