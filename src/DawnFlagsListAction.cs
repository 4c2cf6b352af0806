/*
 * Runs one story action from a list of string tokens, choosing a single branch by which keyword
 * the list holds. The keywords are tested in a fixed order: mode header, unlocked dialog,
 * free-roam hotspot refresh, open (journal, SMS or a tutorial window), minor choice, and setflag.
 * When none is present, an event named by the first token is fired, with the remaining tokens
 * joined as its argument. The work goes to the UI, game mode, graph, state and event managers
 * reached through G.Instance.
 */
using System.Collections.Generic;
using Game;
using UnityEngine;

public class DawnFlagsListAction : IActionParameter
{
    /// <summary>
    /// Keyword tokens are matched by List.Contains with exact, case-sensitive string equality, so a
    /// token such as "Open" matches none of them.
    /// </summary>
    private const string flagModeHeader = "modeheader";
    private const string flagDialogUnlocked = "dialogunlocked";
    private const string flagRefreshHotspots = "refreshfreeroam";
    private const string flagOpen = "open";
    private const string flagJournal = "journal";
    private const string flagPhone = "phone";
    private const string flagSms = "sms";
    private const string flagTutorial2 = "tutorial2";
    private const string flagTutorial1 = "tutorial1";
    private const string flagMinorChoice = "minorchoice";
    private const string flagSetFlag = "setflag";

    /// <summary>
    /// Token order matters only for setflag, whose arguments follow its keyword, and for the
    /// fallback event, whose name is index 0.
    /// </summary>
    public List<string> flags { get; set; }

    public override void Do(GameStateModel model)
    {
        // A null list does nothing unless the runtime type is the DawnShowModeHeaderFlagListAction
        // subclass, which still turns the mode header on.
        if (flags == null)
        {
            if (this is DawnShowModeHeaderFlagListAction)
            {
                G.Instance.m_gameModeManager.SetExecuteModeHeader(true);
            }

            return;
        }

        // The branches exclude each other, so a list that holds both modeheader and open only sets
        // the mode header.
        if (flags.Contains(flagModeHeader))
        {
            G.Instance.m_gameModeManager.SetExecuteModeHeader(true);
        }
        else if (flags.Contains(flagDialogUnlocked))
        {
            string t = "New Dialog Unlocked";

            // Every token except the keyword is appended right after the prefix, each followed by
            // a space and with no space after the prefix, so ["dialogunlocked","a","b"] gives "New
            // Dialog Unlockeda b ".
            for (int i = 0; i < flags.Count; i++)
            {
                if (!flags[i].Equals(flagDialogUnlocked))
                {
                    t += flags[i] + " ";
                }
            }

            G.Instance.m_dawnUI.NewDialogAvailable(t);
        }
        else if (flags.Contains(flagRefreshHotspots))
        {
            // Does nothing unless the current graph node has a mode object of the
            // free-roam type.
            StoryGraphNode currentGraphNode = G.Instance.m_graphManager.CurrentGraphNode as StoryGraphNode;

            if (currentGraphNode != null)
            {
                DawnFreeRoamModeObject modeObject = currentGraphNode.modeObject as DawnFreeRoamModeObject;

                if (modeObject != null)
                {
                    modeObject.RefreshCurrentHotspots();
                }
            }
        }
        else if (flags.Contains(flagOpen)) // open flag takes precedence for the command so we dont' need to do extra checks
        {
            // Inside open, journal wins over phone or sms, which win over tutorial1, then
            // tutorial2; open with none of these does nothing.
            if (flags.Contains(flagJournal)) // send her back to journal root incase
            {
                if (G.Instance != null)
                {
                    G.Instance.m_dawnUI.OpenJournal(null);
                }
            }
            else if (flags.Contains(flagPhone) || flags.Contains(flagSms))
            {
                if (G.Instance != null)
                {
                    G.Instance.m_dawnUI.OpenJournalToSMS();
                }
            }
            else if (flags.Contains(flagTutorial1))
            {
                // An open tutorial window is closed and opened again, so SetTutorial always runs
                // on a freshly opened window; tutorial1 passes false and tutorial2 passes true.
                if (TimelineControlSystemManager.Singleton.IsWindowOpen("TutorialWindow"))
                {
                    TimelineControlSystemManager.Singleton.CloseWindow("TutorialWindow");
                }

                TimelineControlSystemManager.Singleton.OpenWindow("TutorialWindow", false);
                TimelineControlSystemManager.Singleton.GetWindow<DawnTouchTutorialWindow>("TutorialWindow").SetTutorial(false);
            }
            else if (flags.Contains(flagTutorial2))
            {
                if (TimelineControlSystemManager.Singleton.IsWindowOpen("TutorialWindow"))
                {
                    TimelineControlSystemManager.Singleton.CloseWindow("TutorialWindow");
                }

                TimelineControlSystemManager.Singleton.OpenWindow("TutorialWindow", false);
                TimelineControlSystemManager.Singleton.GetWindow<DawnTouchTutorialWindow>("TutorialWindow").SetTutorial(true);
            }
        }
        else if (flags.Contains(flagMinorChoice))
        {
            if (G.Instance != null)
            {
                G.Instance.m_dawnUI.MinorChoiceMade();
            }
        }
        else if (flags.Contains(flagSetFlag))
        {
            //usage: setflag 'flagName' true/false
            if (G.Instance != null && G.Instance.m_gameStateManager.CurrentModelExists())
            {
                // The arguments are read relative to the keyword, not index 0:
                // ["x","setflag","door","true"] gives idx 1, name flags[2] and value flags[3], and
                // idx + 2 < Count requires both to exist.
                int idx = flags.IndexOf(flagSetFlag);

                if (idx + 2 < flags.Count)
                {
                    bool value;

                    // bool.TryParse accepts true or false in any letter case; any other text
                    // leaves the flag unchanged without a message.
                    if (bool.TryParse(flags[idx + 2], out value))
                    {
                        G.Instance.m_gameStateManager.GetCurrentModel().SetFlag(flags[idx + 1], value);
                    }
                }
            }
        }
        else
        {
            // A single token fires with an empty argument; otherwise tokens 1 to n are joined by
            // single spaces, so ["evt","a","b"] fires "evt" with "a b".
            string mod = string.Empty;

            if (flags.Count > 1)
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();

                for (int i = 1; i < flags.Count; i++)
                {
                    sb.Append(flags[i]);

                    if (i < flags.Count - 1)
                    {
                        sb.Append(" ");
                    }
                }

                mod = sb.ToString();
            }

            G.Instance.m_eventManager.FireCallbacks(flags[0], mod);
        }
    }
}

/// <summary>
/// Adds no members; only its type is tested, in the null-list case of Do.
/// </summary>
public class DawnShowModeHeaderFlagListAction : DawnFlagsListAction
{
}
