/*
 * Shows one of several graffiti materials on this object's mesh, chosen by a game-state variable
 * named by variableName. Start hides the mesh and picks the restored choice. It reads either the
 * current model's 1-based value or a 0-based global float, depending on
 * m_usePreviousSaveForGraffitiAtStart. It then logs the 0-based index as a restorable event and
 * subscribes PlaceGraffiti to value changes. PlaceGraffiti reacts only to this variable: it stores
 * the new index globally, redraws through UpdateGraffitiFromIndex and may save. The private
 * UpdateGraffitiFromIndex overload counts achievement progress only when given a model, so replays
 * through the public overload just redraw.
 */
using UnityEngine;
using System.Collections.Generic;

public class T_DD71DED9 : MonoBehaviour
{
    public string variableName = string.Empty;
    [HideInInspector]
    [SerializeField]
    public int optionCount = 0;
    private Transform m_transform;
    private MeshRenderer meshRenderer;
    public List<Material> graffitiImages;

    //This bool tells the cell if it should reload its graffiti from the previous save
    public bool m_usePreviousSaveForGraffitiAtStart = false;
    public bool m_hideNotification = false;
    //==============================================================

    void Start()
    {
        m_transform = transform;
        meshRenderer = m_transform.GetComponent<MeshRenderer>();
        meshRenderer.enabled = false;

        int index = -1;

        //load the graffiti from the file
        if (m_usePreviousSaveForGraffitiAtStart)
        {
            index = GetGraffitiIndex();
            // Only saved values 1 to 3 are drawn at start. Any other value is still converted and
            // logged, so 0 becomes index -1, which hides the graffiti when replayed.
            if (index >= 1 && index <= 3)
            {
                ActivateSavedGraffiti(index);
            }
            // Convert to the 0-based index used by the restore event.
            index -= 1;
        }
        else
        {
            if (T_A6E913D1.Instance != null)
            {
                // The global float is 0-based with -1 meaning none. It is increased by one because
                // ActivateSavedGraffiti takes a 1-based number.
                index = (int)T_A6E913D1.Instance.m_gameStateManager.GetFloatValue(variableName.ToUpper(), -1);
                if (index >= 0)
                {
                    ActivateSavedGraffiti(index + 1);
                }
            }
        }

        if (T_A6E913D1.Instance != null)
        {
            // Pass the index to the event to be restored
            T_CA153DA9.LogEvent(gameObject, UpdateGraffitiFromIndex, index);
            // The checkpoint is taken only when entry values have been collected.
            if (T_CA153DA9.s_currentEntryValues.Count > 0)
            {
                T_CA153DA9.PerformCheckpoint();
            }

            //register for changes to the current graffiti variable
            T_A6E913D1.Instance.m_gameStateManager.OnValueChange += PlaceGraffiti;
        }
    }

    void OnDestroy()
    {
        if (T_A6E913D1.Instance != null)
        {
            T_A6E913D1.Instance.m_gameStateManager.OnValueChange -= PlaceGraffiti;

        }
    }

    void Update()
    {
        if (T_7642E9D5.s_instance != null)
        {
            // Shift+G sets the variable to 0. In PlaceGraffiti that value maps to index -1, the
            // hidden state.
            if (T_7642E9D5.s_instance.ShiftPressed() && T_7642E9D5.s_instance.GetKey(KeyCode.G))
            {
                //reset graffiti
                T_A6E913D1.Instance.m_gameStateManager.GetCurrentModel().SetValue(variableName, 0, false);
            }
        }
    }

    /// <summary>
    /// graffitiNumber is 1-based: 2 selects graffitiImages[1]. It must be between 1 and the list
    /// count, or the list index throws.
    /// </summary>
    public void ActivateSavedGraffiti(int graffitiNumber)
    {
        Material m = graffitiImages[graffitiNumber - 1];
        if (m != null)
        {
            meshRenderer.material = m;
            meshRenderer.enabled = true;
        }
    }
    //======================================================================================
    public void PlaceGraffiti(T_B3312BBE model)
    {
        GameStateVariableModel variableModel = model as GameStateVariableModel;
        if (variableModel == null)
        {
            return;
        }

        //check if this was the current graffiti variable
        int index = 1;
        // The comparison ignores case, so a change to "Wall_A" matches a variableName of "wall_a".
        if (string.Compare(variableModel.nodeName, variableName, true) == 0)
        {
            // Game-state values are 1-based, so currentValue 2 becomes index 1, and 0 becomes -1.
            index = ((GameStateVariableModel)model).currentValue - 1;
        }
        else
        {
            return;
        }
        T_CA153DA9.LogEvent(gameObject, UpdateGraffitiFromIndex, index);

        //save this to the global variable
        T_A6E913D1.Instance.m_gameStateManager.SetFloatValue(variableName.ToUpper(), index);

        UpdateGraffitiFromIndex(index, variableModel);

        //save immediately but only if collectable mode is on
        if (T_A6E913D1.Instance.m_gameModeManager.collectableMode)
        {
            T_A6E913D1.Instance.m_gameStateManager.SaveCurrentModel();
        }
    }

    //======================================================================================
    public void UpdateGraffitiFromIndex(int index)
    {
        UpdateGraffitiFromIndex(index, null);
    }

    //======================================================================================
    private void UpdateGraffitiFromIndex(int index, GameStateVariableModel variableModel)
    {
        if (index >= 0)
        {
            Material m;
            // An index past the end of the list leaves m null, so the renderer keeps its current
            // state instead of hiding.
            if (index < graffitiImages.Count)
            {
                m = graffitiImages[index];
            }
            else
            {
                m = null;
            }

            if (m != null)
            {
                meshRenderer.material = m;
                meshRenderer.enabled = true;

                if (!m_hideNotification)
                {
                    T_A6E913D1.Instance.m_dawnUI.ShowmGraffitiAlertNotification();
                }

                if (variableModel != null)
                {
                    // This block runs only for live changes arriving through PlaceGraffiti, which
                    // passes the model. Restores through the public overload pass null and do not
                    // count.
                    T_A6E913D1.Instance.m_gameStateManager.GetCurrentModel().m_graffitiSinceLastBoundary++;

                    if (T_FE49EC5B.AchievementExists(variableModel.nodeName.ToUpper()))
                    {
                        // The running total read from "i32_Tgraffiti" goes up by one, but only
                        // when an achievement exists for this variable.
                        float current = T_A6E913D1.Instance.m_gameStateManager.GetFloatValue("i32_Tgraffiti", 0);
                        T_A6E913D1.Instance.m_gameStateManager.SetFloatValue("i32_Tgraffiti", 1 + current);

                        T_38305457.LogGraffiti(variableModel.nodeName);
                        T_FE49EC5B.SetAchievementProgress(variableModel.nodeName.ToUpper());
                    }
                }
            }
        }
        else
        {
            meshRenderer.enabled = false;
        }
    }

    //======================================================================================
    public int GetGraffitiIndex()
    {
        // Without the manager instance this returns -1. In Start that value is outside 1..3, so
        // nothing is drawn.
        if (T_A6E913D1.Instance == null)
        {
            return -1;
        }
        return T_A6E913D1.Instance.m_gameStateManager.GetCurrentModel().GetVal(variableName);
    }
}
