/*
 * Shows one selectable scene entry in a scene-select menu. Setup fills the image, name label and
 * graffiti counter from a scene data record and shows the entry, and ClearData empties and hides
 * it. While the entry is selected, highlighting is forwarded to the window's scene selector.
 * Choosing the entry opens a confirmation popup when the scene's level can load, or a notice popup
 * when it cannot. Accepting the confirmation leads to CollectorModeConfirmed, which closes the
 * menus, sets the game mode, picks a checkpoint and switches level, so Setup must have given the
 * entry its data before Chosen runs.
 */
using System;
using UnityEngine;

public class T_B7D5E671 : T_76C92F3 
{
    public UITexture    m_locationImage;
    public GameObject    m_graffiti;
    public UILabel    m_graffitiProgress;
    public T_63A31627     m_window;
    /// <summary>
    /// Scene record shown by this entry; it is null after ClearData, and CollectorModeConfirmed
    /// does nothing while it is null.
    /// </summary>
    private _1C948E24B.T_D81BBCF4 m_currentData;

    public _1C948E24B.T_D81BBCF4 CurrentData
	{
		get { return this.m_currentData; }
	}

    public void Setup(_1C948E24B.T_D81BBCF4 data)
    {
        this.m_currentData               = data;
        this.m_locationImage.mainTexture = this.m_currentData.keyArtTexture;
        // The name key is written both as the label's raw text and as its text key.
        this.m_label.text                = this.m_currentData.nameKey;
        this.m_label.textKey             = this.m_currentData.nameKey;
        // The graffiti icon is shown only when the scene has at least one graffiti.
        this.m_graffiti.gameObject.SetActive(this.m_currentData.graffitis.Count > 0);
        // Shows completed over total; for example, 2 of 5 graffiti done gives "2/5".
        this.m_graffitiProgress.text     = this.m_currentData.NumCompletedGraffiti() + "/" + this.m_currentData.graffitis.Count;
        this.gameObject.SetActive(true);
    }

    public override void Highlight(bool highlight, bool instant = false, bool fromPointer = false)
    {
        base.Highlight(highlight, instant, fromPointer);
        // Only a selected entry reports itself to the scene selector, and it passes on whether the
        // change came from a pointer.
        if (this.Selected)
        {
            m_window.m_sceneSelect.SceneHighlighted(this, fromPointer);
        }
    }

    public override void Chosen()
    {
        // CollectorModeConfirmed repeats this loadability check, so both the popup choice and the
        // actual load depend on it.
        if (this.m_currentData.loadLevel != null && this.m_currentData.loadLevel.CanLoad())
        {
            if (T_A7F32A9D.s_useLocalization)
            {
                // CollectorModePopupAccepted is the confirm callback, and cancel passes null, so
                // declining does nothing further here.
                T_7240AD8F.Singleton.EnableLocalizedPopup("SCENE_CODE_COLLECTIBLE", "SCENE_CODE_COLLECTIBLEMSG", "GLOBAL_CODE_CONFIRM", "GLOBAL_CODE_CANCEL", CollectorModePopupAccepted, null, eGameInput.kMenuSelect, eGameInput.kMenuBack);
            }
            else
            {
                T_7240AD8F.Singleton.EnablePopup("Collector Mode", "The choices made in Collector Mode will not be taken into account " 
                 + "when you resume your current progression.  Only the state of graffiti will be saved.  Would you like to continue?", 
                  "Continue", "Cancel", CollectorModePopupAccepted, null, eGameInput.kMenuSelect, eGameInput.kMenuBack);
            }
        }
        else
        {
            if (T_A7F32A9D.s_useLocalization)
            {
                T_7240AD8F.Singleton.EnableLocalizedPopup("SCENE_CODE_UNAVAILABLE","SCENE_CODE_UNAVAILABLEMSG", "GLOBAL_CODE_OKAY",null, eGameInput.kMenuSelect);
            }
            else
            {
                T_7240AD8F.Singleton.EnablePopup("Scene Unavailable", "This scene is not available yet.", "Okay", null, eGameInput.kMenuSelect);
            }
        }
    }

    public void CollectorModePopupAccepted()
    {
        // With debug options allowed, the mode is the inverse of the window's debug collectors
        // flag, so a true flag loads the scene in the normal mode instead.
        if (T_A6E913D1.Instance.IsAllowDebugOptions())
        {
            this.CollectorModeConfirmed(!m_window.m_debugCollectorsMode);
        }
        else
        {
            this.CollectorModeConfirmed();
        }
    }

    public void CollectorModeConfirmed(bool collectableMode = true)
    {
        if (this.m_currentData != null)
        {
            // Points the serializer's STORY_PATH folder at the streaming-assets Prototype folder
            // named after this scene node, before the loadability check.
            BRAROTOR.JsonSerializer.ReplaceRegisteredBaseFolder("STORY_PATH", Application.streamingAssetsPath + "/" + "Prototype" + "/" + this.m_currentData.nodeName);
            if (this.m_currentData.loadLevel != null && this.m_currentData.loadLevel.CanLoad())
            {
                this.m_window.CloseWindow();
                T_E7B3064D.Singleton.CloseWindow("MainMenuWindow");
                T_A6E913D1.Instance.m_gameModeManager.collectableMode = collectableMode;
                // Outside collectable mode, the checkpoint is cleared when the current model's
                // checkpoint scene differs from this node (ignoring case), before the checkpoint
                // lookup below.
                if (!collectableMode && (T_A6E913D1.Instance.m_gameStateManager.GetCurrentModel() != null && !m_currentData.nodeName.Equals(T_A6E913D1.Instance.m_gameStateManager.GetCurrentModel().GetCurrentCheckpointScene(), StringComparison.InvariantCultureIgnoreCase)))
                {
                    T_A6E913D1.Instance.m_gameStateManager.GetCurrentModel().SetCurrentCheckpoint(null);
                }
                T_A6E913D1.Instance.m_gameDataManager.currentScene = this.m_currentData;
                // A saved checkpoint for this node is loaded. Without one, in debug mode with
                // collectable mode on, a warning is shown and reloading is blocked. The level
                // switch below runs in every case.
                if (T_A6E913D1.Instance.m_gameStateManager.CurrentModelHasCheckpoint(m_currentData.nodeName))
                {
                    T_A6E913D1.Instance.m_gameStateManager.LoadSceneCheckpoint(this.m_currentData.nodeName);
                }
                else if (T_A6E913D1.Instance.IsAllowDebugOptions() && collectableMode)
                {
                    T_7240AD8F.Singleton.EnablePopup("Warning", "The scene being loaded from collectable mode has no checkpoint data to load, this is a bad state and can only be achieved through improper use of debug options. Expect errors in data and unstable and inconsistent objects in scene. You will be unable to reload from checkpoint.", "OK", () => { }, eGameInput.kMenuSelect);
                    T_E7AEA2C5.s_blockReloading = true;
                }
                // User presence is updated only in the completion callback, after the switch with
                // fade-in.
                T_A6E913D1.Instance.m_levelManager.SwitchToLevel(m_currentData.loadLevel, fadeIn: true, delegate
                {
                    T_745393DF.SetCurrentUserPresence(T_745393DF.eUserPresenceEntries.PlayingLevelString);
                });
            }
        }
    }

    public void ClearData()
    {
        // Unlike Setup, this leaves the label's text key and the graffiti object as they were.
        this.m_currentData               = null;
        this.m_locationImage.mainTexture = null;
        this.m_label.text                = string.Empty;
        this.m_graffitiProgress.text     = string.Empty;
        this.gameObject.SetActive(false);
    }
}
