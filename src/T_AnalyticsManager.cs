/*
 * Records gameplay analytics events and syncs the player's story choices with an online profile
 * service. Every Log method follows the same order: it queues event fields through T_4A9DF98D,
 * then calls AddCommonAttributes, then LogEvent with the event name, so the fields must be queued
 * before LogEvent runs. Three static flags (m_sessionStart, s_wentToShop, s_episodeFinished) are
 * set by particular Log methods and read and cleared by the next AddCommonAttributes call, which
 * changes the shared fields of that one event. Choice logging reads the episode 1 choice tables in
 * T_BC23BA97 against values in the current game state model, and LogMajorChoices and
 * LogMinorChoices also post the recorded choices to the server through SendChoicesToServer. Server
 * requests share the single static s_serviceOperation, and InitPlayer, OnCreateUserProfile,
 * WaitForFriends and InitPlayerFriends form a chain that creates the profile first and uploads the
 * friends list afterwards.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Text.RegularExpressions;
using OSuite;
using Newtonsoft.Json;

public class T_AnalyticsManager : MonoBehaviour
{

    /// <summary>
    /// Set to true by LogSessionStart just before it calls AddCommonAttributes. That call then
    /// leaves out s_episode and sets this back to false, so the flag affects only one event.
    /// </summary>
    public static bool m_sessionStart = false;

    /// <summary>
    /// Set by LogGoToShop. In AddCommonAttributes, when this is true and m_sessionStart is false,
    /// s_episode is written as "null" and the flag is cleared. The flag stays true if the next call
    /// happens while m_sessionStart is also true.
    /// </summary>
    static bool s_wentToShop = false;

    /// <summary>
    /// Set by LogEpisodeFinished so that its own AddCommonAttributes call writes s_lastboundaryid
    /// as "End of Episode N" instead of the checkpoint id. AddCommonAttributes clears it again.
    /// </summary>
    static bool s_episodeFinished = false;

    /// <summary>
    /// Payload that SendChoicesToServer serializes as the POST body. Newtonsoft writes the public
    /// fields under their own names, and at most one of E1 to E4 is filled per request. The others
    /// stay null and are dropped from the JSON by NullValueHandling.Ignore.
    /// </summary>
    private struct Choices
    {
        /// <summary>
        /// Copied from currentEpisodeNumber. It also selects which of E1 to E4 gets filled.
        /// </summary>
        public int episode;
        /// <summary>
        /// One-based save slot, computed as currentSlot + 1, so slot index 0 is sent as 1.
        /// </summary>
        public int save;
        /// <summary>
        /// SendChoicesToServer always sets this to false.
        /// </summary>
        public bool statFinal;
        /// <summary>
        /// Maps each option label to true for the picked option and false for the rest. It is
        /// filled only when the current episode number is 1. E2, E3 and E4 follow the same rule for
        /// episodes 2, 3 and 4.
        /// </summary>
        public Dictionary<string, bool> E1;
        public Dictionary<string, bool> E2;
        public Dictionary<string, bool> E3;
        public Dictionary<string, bool> E4;
    }

    /// <summary>
    /// Rebuilt from new Choices() on every SendChoicesToServer call. Its dictionaries are set to
    /// null after each send.
    /// </summary>
    static Choices s_choices;

    /// <summary>
    /// Holds only the most recent request. Each request method replaces it, so an earlier SvcOp is
    /// no longer referenced once a new request starts.
    /// </summary>
    static SvcOp s_serviceOperation;

    /// <summary>
    /// Reused buffer that GetMajorChoiceListCopy fills by ref before each SendChoicesToServer call.
    /// </summary>
    static List<string> s_majorChoiceList = new List<string>();

    /// <summary>
    /// Reused buffer for the minor choice keys, filled in the same way as the major list.
    /// </summary>
    static List<string> s_minorChoiceList = new List<string>();

    /// <summary>
    /// Reacts to a changed game state variable. It is ignored in collectable mode. Otherwise, only
    /// a GameStateVariableModel counts, only while episode 1 is current and a level is loaded. The
    /// variable name is upper-cased to match the table keys. A name found in the major table is
    /// recorded and logged as a major choice and is never also checked as a minor one. Each path
    /// re-logs the full choice set, which also posts it to the server.
    /// </summary>
    public static void OnValueChanged(T_B3312BBE variable)
    {

        if (T_A6E913D1.Instance.m_gameModeManager.collectableMode)
        {
            return;
        }

        // The as cast yields null for any other variable type, and the null check below then skips
        // all handling.
        GameStateVariableModel model = variable as GameStateVariableModel;

        /* Major choice check handling */
        if (model != null && T_A6E913D1.Instance.m_gameDataManager.currentEpisodeNumber == 1 && T_A6E913D1.Instance.m_levelManager.CurrentLoadedLevel != null)
        {
            if (T_BC23BA97.m_e1MajorChoices.ContainsKey(model.Name().ToUpper()))
            {

                T_A6E913D1.Instance.m_gameStateManager.GetCurrentModel().AddMajorChoice(model.Name().ToUpper());

                LogMajorChoices();

            }
            else if (T_BC23BA97.m_e1MinorChoices.ContainsKey(model.Name().ToUpper()))
            {

                T_A6E913D1.Instance.m_gameStateManager.GetCurrentModel().AddMinorChoice(model.Name().ToUpper());

                LogMinorChoices();

            }
        }

    }

    /// <summary>
    /// Sends an event that carries only the common attributes.
    /// </summary>
    public static void LogMetaData()
    {

        AddCommonAttributes();

        LogEvent("metaData");

    }

    /// <summary>
    /// Writes one b_dlc_ flag per DLC outfit and per episode before the session start event. Both
    /// the Unpurchased and Purchased states count as 1, and every other state counts as 0.
    /// </summary>
    public static void LogSessionStart(bool isSinglePlayer, bool isDemo)
    {

        // If the DLC manager or either list is missing, no b_dlc_ flags are written, but b_SP,
        // b_Demo and the event itself still go out.
        if (T_A6E913D1.Instance.m_dlcManager != null && T_A6E913D1.Instance.m_gameDataManager.outfits != null && T_A6E913D1.Instance.m_gameDataManager.episodes != null)
        {

            foreach (_1C948E24B.T_50C082ED outfit in T_A6E913D1.Instance.m_gameDataManager.outfits)
            {

                // Only outfits marked as DLC get a flag. In the episode loop below, every episode
                // gets one.
                if (outfit.dlc)
                {

                    T_4A7785DA.ContentState state = T_A6E913D1.Instance.m_dlcManager.CheckStateOfContent(outfit.GetOutfitProductID());

                    // Whitespace is removed so the metric name has no spaces. For example, a node
                    // name "Blue Jacket" becomes the key b_dlc_BlueJacket.
                    string contentName = Regex.Replace(outfit.nodeName, @"\s+", string.Empty);

                    if (state == T_4A7785DA.ContentState.Unpurchased || state == T_4A7785DA.ContentState.Purchased)
                    {

                        T_4A9DF98D.AddMetricToEventLog("b_dlc_" + contentName, 1);

                    }
                    else
                    {

                        T_4A9DF98D.AddMetricToEventLog("b_dlc_" + contentName, 0);

                    }
                }
            }

            foreach (_1C948E24B.T_3502BF5D episode in T_A6E913D1.Instance.m_gameDataManager.episodes)
            {

                T_4A7785DA.ContentState state = T_A6E913D1.Instance.m_dlcManager.CheckStateOfContent(episode.GetEpisodeProductID());

                string contentName = Regex.Replace(episode.nodeName, @"\s+", string.Empty);

                if (state == T_4A7785DA.ContentState.Unpurchased || state == T_4A7785DA.ContentState.Purchased)
                {

                    T_4A9DF98D.AddMetricToEventLog("b_dlc_" + contentName, 1);

                }
                else
                {

                    T_4A9DF98D.AddMetricToEventLog("b_dlc_" + contentName, 0);

                }
            }
        }


        T_4A9DF98D.AddMetricToEventLog("b_SP", isSinglePlayer ? 1 : 0);
        T_4A9DF98D.AddMetricToEventLog("b_Demo", isDemo ? 1 : 0);

        // Must be set before AddCommonAttributes so that this event omits s_episode. That call
        // also resets the flag.
        m_sessionStart = true;

        AddCommonAttributes();

        LogEvent("sessionStart");

    }

    /// <summary>
    /// Sends the enterGameworld event with the common attributes only.
    /// </summary>
    public static void LogPlayerEnteredGameWorld()
    {

        AddCommonAttributes();

        LogEvent("enterGameworld");

    }

    /// <summary>
    /// Writes s_choice1, s_choice2 and so on, numbered by the enumeration order of
    /// m_e1MajorChoices, so an index follows that order and not the key name. For a recorded key,
    /// value 0 or 1 maps to options[0], 2 to options[1] and 3 to options[2]. Any other value, or a
    /// null label at that position, gives "null". Unrecorded keys also give "null". After the
    /// event, both choice lists are posted to the server.
    /// </summary>
    public static void LogMajorChoices()
    {

        int choiceIndex = 1;

        foreach (KeyValuePair<string, string[]> entry in T_BC23BA97.m_e1MajorChoices)
        {

            if (T_A6E913D1.Instance.m_gameStateManager.GetCurrentModel().HasMajorChoice(entry.Key))
            {

                string[] options;

                T_BC23BA97.m_e1MajorChoices.TryGetValue(entry.Key, out options);

                // Every path through the body ends in break, so the loop runs at most once. It
                // acts as a single pass over the first branch that applies. If options is empty,
                // the loop body never runs and no s_choiceN attribute is written for this key.
                for (int i = 0; i < options.Length; i++)
                {

                    // Worked example: a key at position 3 with value 2 and options {"A", "B"}
                    // writes s_choice3 = "B". With value 0 or 1 it writes "A".
                    if (T_A6E913D1.Instance.m_gameStateManager.GetCurrentModel().GetVal(entry.Key) == 0 || T_A6E913D1.Instance.m_gameStateManager.GetCurrentModel().GetVal(entry.Key) == 1)
                    {
                        if (options[0] != null)
                        {

                            T_4A9DF98D.AddAttributeToEventLog("s_choice" + choiceIndex, options[0]);

                            if (T_A6E913D1.Instance.m_gameStateManager.GetCurrentModel().GetVal(entry.Key) == 0)
                            {

                                // Value 0 is reported the same as value 1. Only this debug line
                                // tells the two apart.
                                Debug.Log("Major choice variable " + entry.Key + " was 0");

                            }
                            break;

                        }
                    }
                    else if (T_A6E913D1.Instance.m_gameStateManager.GetCurrentModel().GetVal(entry.Key) == 2)
                    {

                        if (options[1] != null)
                        {

                            T_4A9DF98D.AddAttributeToEventLog("s_choice" + choiceIndex, options[1]);
                            break;

                        }

                    }
                    else if (T_A6E913D1.Instance.m_gameStateManager.GetCurrentModel().GetVal(entry.Key) == 3)
                    {

                        if (options[2] != null)
                        {
                            T_4A9DF98D.AddAttributeToEventLog("s_choice" + choiceIndex, options[2]);
                            break;

                        }

                    }

                    // Reached when the value matched no branch, or when the matching label was
                    // null. The attribute then records "null".
                    T_4A9DF98D.AddAttributeToEventLog("s_choice" + choiceIndex, "null");
                    break;

                }

            }
            else
            {

                T_4A9DF98D.AddAttributeToEventLog("s_choice" + choiceIndex, "null");

            }

            choiceIndex++;

        }

        AddCommonAttributes();

        LogEvent("majorChoices");

        // Copies the model's current major and minor choice keys into the static buffers. It then
        // posts them, so the server copy follows every logged choice change.
        if (T_A6E913D1.Instance != null && T_A6E913D1.Instance.m_gameStateManager != null)
        {

            T_A6E913D1.Instance.m_gameStateManager.GetCurrentModel().GetMajorChoiceListCopy(ref s_majorChoiceList);
            T_A6E913D1.Instance.m_gameStateManager.GetCurrentModel().GetMinorChoiceListCopy(ref s_minorChoiceList);

            SendChoicesToServer(s_majorChoiceList, s_minorChoiceList);

        }

    }

    /// <summary>
    /// Same procedure as LogMajorChoices, but over the minor table. The mapping differs: value 1
    /// maps to options[0], 2 to options[1] and 3 to options[2]. Value 0 is not mapped, so it gives
    /// "null". The s_choiceN numbering again follows the enumeration order of the table.
    /// </summary>
    public static void LogMinorChoices()
    {

        int choiceIndex = 1;

        foreach (KeyValuePair<string, string[]> entry in T_BC23BA97.m_e1MinorChoices)
        {
            if (T_A6E913D1.Instance.m_gameStateManager.GetCurrentModel().HasMinorChoice(entry.Key))
            {

                string[] options;

                T_BC23BA97.m_e1MinorChoices.TryGetValue(entry.Key, out options);


                // As in the major version, each path ends in break, so this runs at most once per
                // key.
                for (int i = 0; i < options.Length; i++)
                {

                    if (T_A6E913D1.Instance.m_gameStateManager.GetCurrentModel().GetVal(entry.Key) == 1)
                    {

                        if (options[0] != null)
                        {

                            T_4A9DF98D.AddAttributeToEventLog("s_choice" + choiceIndex, options[0]);
                            break;

                        }

                    }
                    else if (T_A6E913D1.Instance.m_gameStateManager.GetCurrentModel().GetVal(entry.Key) == 2)
                    {

                        if (options[1] != null)
                        {

                            T_4A9DF98D.AddAttributeToEventLog("s_choice" + choiceIndex, options[1]);
                            break;

                        }

                    }
                    else if (T_A6E913D1.Instance.m_gameStateManager.GetCurrentModel().GetVal(entry.Key) == 3)
                    {

                        if (options[2] != null)
                        {

                            T_4A9DF98D.AddAttributeToEventLog("s_choice" + choiceIndex, options[2]);
                            break;

                        }

                    }

                    // Fallback for value 0, any out-of-range value, or a null label at the chosen
                    // position.
                    T_4A9DF98D.AddAttributeToEventLog("s_choice" + choiceIndex, "null");
                    break;

                }

            }
            else
            {

                T_4A9DF98D.AddAttributeToEventLog("s_choice" + choiceIndex, "null");

            }

            choiceIndex++;

        }

        AddCommonAttributes();

        LogEvent("minorChoices");

        if (T_A6E913D1.Instance != null && T_A6E913D1.Instance.m_gameStateManager != null)
        {

            T_A6E913D1.Instance.m_gameStateManager.GetCurrentModel().GetMajorChoiceListCopy(ref s_majorChoiceList);
            T_A6E913D1.Instance.m_gameStateManager.GetCurrentModel().GetMinorChoiceListCopy(ref s_minorChoiceList);

            SendChoicesToServer(s_majorChoiceList, s_minorChoiceList);

        }

    }

    /// <summary>
    /// Writes s_major1 and onward for every major key, whether or not the choice was recorded.
    /// Value 0 or 1 gives options[0], and any other value gives options[1]. Next it adds the
    /// episode-total metrics and zeroes most of them. It then sends the event and increments the
    /// playthrough counter for the current episode.
    /// </summary>
    public static void LogEpisodeFinished()
    {

        int choiceIndex = 1;

        foreach (string key in T_BC23BA97.m_e1MajorChoices.Keys)
        {

            string[] options;

            if (T_BC23BA97.m_e1MajorChoices.TryGetValue(key, out options))
            {

                if (T_A6E913D1.Instance.m_gameStateManager.GetCurrentModel().GetVal(key) == 0 || T_A6E913D1.Instance.m_gameStateManager.GetCurrentModel().GetVal(key) == 1)
                {

                    T_4A9DF98D.AddAttributeToEventLog("s_major" + choiceIndex, options[0]);

                }
                else
                {

                    T_4A9DF98D.AddAttributeToEventLog("s_major" + choiceIndex, options[1]);

                }

            }

            // Increments for every key, so the s_majorN numbers stay aligned with the table order.
            choiceIndex++;

        }

        if (T_A6E913D1.Instance != null && T_A6E913D1.Instance.m_gameStateManager != null)
        {

            // The i32_T totals are read before being reset below, so this event carries the values
            // gathered during the episode.
            T_4A9DF98D.AddMetricToEventLog("i32_Thints", T_A6E913D1.Instance.m_gameStateManager.GetFloatValue("i32_Thints"));

            T_4A9DF98D.AddMetricToEventLog("i32_Tbacktalk", T_A6E913D1.Instance.m_gameStateManager.GetFloatValue("i32_Tbacktalk"));

            T_4A9DF98D.AddMetricToEventLog("i32_Tnpcs", T_A6E913D1.Instance.m_gameStateManager.GetFloatValue("i32_Tnpcs"));

            T_4A9DF98D.AddMetricToEventLog("i32_Tgraffiti", T_A6E913D1.Instance.m_gameStateManager.GetFloatValue("i32_Tgraffiti"));

            // The intimacy total comes from the model's Intimacy_counter variable and is not among
            // the values zeroed below.
            T_4A9DF98D.AddMetricToEventLog("i32_Trachel_intimacy", T_A6E913D1.Instance.m_gameStateManager.GetCurrentModel().GetVal("Intimacy_counter"));

            T_4A9DF98D.AddMetricToEventLog("i32_Tachievements", T_A6E913D1.Instance.m_gameStateManager.GetFloatValue("i32_Tachievements"));

        }

        // Zeroing these float values makes the next episode's totals start from 0.
        T_A6E913D1.Instance.m_gameStateManager.SetFloatValue("i32_Thints", 0);

        T_A6E913D1.Instance.m_gameStateManager.SetFloatValue("i32_Tbacktalk", 0);

        T_A6E913D1.Instance.m_gameStateManager.SetFloatValue("i32_Tnpcs", 0);

        T_A6E913D1.Instance.m_gameStateManager.SetFloatValue("i32_Tgraffiti", 0);

        T_A6E913D1.Instance.m_gameStateManager.SetFloatValue("i32_Tachievements", 0);

        // Must be set before AddCommonAttributes so that this event's s_lastboundaryid reads "End
        // of Episode N".
        s_episodeFinished = true;

        AddCommonAttributes();

        LogEvent("episodeFinished");

        // Runs after LogEvent, so the finished event reports the playthrough number of the run
        // that just ended. For example, if the read yields 1, the event carried 1 and the stored
        // value becomes 2, which later events for that episode report.
        float playthrough = T_A6E913D1.Instance.m_gameStateManager.GetFloatValue("i32_playthrough" + T_A6E913D1.Instance.m_gameDataManager.currentEpisodeNumber, 1);

        T_A6E913D1.Instance.m_gameStateManager.SetFloatValue("i32_playthrough" + T_A6E913D1.Instance.m_gameDataManager.currentEpisodeNumber, 1 + playthrough);

    }

    /// <summary>
    /// Writes s_choiceN per major key, numbered by table order. For a recorded key, value 1 gives
    /// options[1] and every other value gives options[0]. This mapping differs from
    /// LogMajorChoices. An unrecorded key gives "null".
    /// </summary>
    public static void LogEpisodeSkipped(List<ALRALIA.T_5B75ACD9> skippedEpisodes)
    {

        int choiceIndex = 1;

        foreach (string key in T_BC23BA97.m_e1MajorChoices.Keys)
        {

            if (T_A6E913D1.Instance.m_gameStateManager.GetCurrentModel().HasMajorChoice(key))
            {

                string[] options;

                if (T_BC23BA97.m_e1MajorChoices.TryGetValue(key, out options))
                {

                    if (T_A6E913D1.Instance.m_gameStateManager.GetCurrentModel().GetVal(key) == 1)
                    {

                        T_4A9DF98D.AddAttributeToEventLog("s_choice" + choiceIndex, options[1]);

                    }
                    else
                    {

                        T_4A9DF98D.AddAttributeToEventLog("s_choice" + choiceIndex, options[0]);

                    }

                }

            }
            else
            {

                T_4A9DF98D.AddAttributeToEventLog("s_choice" + choiceIndex, "null");

            }

            choiceIndex++;

        }

        AddCommonAttributes();

        LogEvent("episodeSkipped");

    }

    /// <summary>
    /// Records the stats for one boundary. It is skipped entirely in collectable mode, as
    /// OnValueChanged is.
    /// </summary>
    public static void LogBoundary(int sceneNumber, int boundaryTime, int hints, int npcs, int graffiti, int backtalk, string outfit)
    {

        if (T_A6E913D1.Instance.m_gameModeManager.collectableMode)
        {
            return;
        }

        T_4A9DF98D.AddMetricToEventLog("i32_snumber", sceneNumber);

        T_4A9DF98D.AddMetricToEventLog("i32_tboundary", boundaryTime);

        T_4A9DF98D.AddMetricToEventLog("i32_hints", hints);

        T_4A9DF98D.AddMetricToEventLog("i32_npcs", npcs);

        T_4A9DF98D.AddMetricToEventLog("i32_graffiti", graffiti);

        T_4A9DF98D.AddMetricToEventLog("i32_backtalk", backtalk);

        // The variable name is upper-cased here, which matches the upper-casing OnValueChanged
        // applies to names.
        T_4A9DF98D.AddMetricToEventLog("i32_rachel_intimacy", T_A6E913D1.Instance.m_gameStateManager.GetCurrentModel().GetVal("Intimacy_counter".ToUpper()));

        T_4A9DF98D.AddAttributeToEventLog("s_outfit", outfit);

        AddCommonAttributes();

        LogEvent("boundary");

    }

    /// <summary>
    /// Reports the state of save slots 1 to 3, read from m_currentHeaderSlots[0] to [2]. That array
    /// must therefore have at least three entries. Each slot is checked in order: a null slot gives
    /// "Not Available", currentEpisode "Just Started" gives "Unplayed", an uncompleted episode
    /// gives "In Progress", and anything else gives "Completed".
    /// </summary>
    public static void LogGoToShop()
    {

        if (T_A6E913D1.Instance.m_saveManager.m_currentHeaderSlots[0] == null)
        {

            T_4A9DF98D.AddAttributeToEventLog("s_saveslot1_state", "Not Available");

        }
        else if (T_A6E913D1.Instance.m_saveManager.m_currentHeaderSlots[0].currentEpisode.Equals("Just Started"))
        {

            T_4A9DF98D.AddAttributeToEventLog("s_saveslot1_state", "Unplayed");

        }
        else if (!T_A6E913D1.Instance.m_saveManager.m_currentHeaderSlots[0].HasCurrentEpisodeBeenCompleted())
        {

            T_4A9DF98D.AddAttributeToEventLog("s_saveslot1_state", "In Progress");

        }
        else
        {

            T_4A9DF98D.AddAttributeToEventLog("s_saveslot1_state", "Completed");

        }

        if (T_A6E913D1.Instance.m_saveManager.m_currentHeaderSlots[1] == null)
        {

            T_4A9DF98D.AddAttributeToEventLog("s_saveslot2_state", "Not Available");

        }
        else if (T_A6E913D1.Instance.m_saveManager.m_currentHeaderSlots[1].currentEpisode.Equals("Just Started"))
        {

            T_4A9DF98D.AddAttributeToEventLog("s_saveslot2_state", "Unplayed");

        }
        else if (!T_A6E913D1.Instance.m_saveManager.m_currentHeaderSlots[1].HasCurrentEpisodeBeenCompleted())
        {

            T_4A9DF98D.AddAttributeToEventLog("s_saveslot2_state", "In Progress");

        }
        else
        {

            T_4A9DF98D.AddAttributeToEventLog("s_saveslot2_state", "Completed");

        }

        if (T_A6E913D1.Instance.m_saveManager.m_currentHeaderSlots[2] == null)
        {

            T_4A9DF98D.AddAttributeToEventLog("s_saveslot3_state", "Not Available");

        }
        else if (T_A6E913D1.Instance.m_saveManager.m_currentHeaderSlots[2].currentEpisode.Equals("Just Started"))
        {

            T_4A9DF98D.AddAttributeToEventLog("s_saveslot3_state", "Unplayed");

        }
        else if (!T_A6E913D1.Instance.m_saveManager.m_currentHeaderSlots[2].HasCurrentEpisodeBeenCompleted())
        {

            T_4A9DF98D.AddAttributeToEventLog("s_saveslot3_state", "In Progress");

        }
        else
        {

            T_4A9DF98D.AddAttributeToEventLog("s_saveslot3_state", "Completed");

        }

        // s_lb_ssN carries each slot's current scene, or "null" for an empty slot.
        if (T_A6E913D1.Instance.m_saveManager.m_currentHeaderSlots[0] != null)
        {

            T_4A9DF98D.AddAttributeToEventLog("s_lb_ss1", T_A6E913D1.Instance.m_saveManager.m_currentHeaderSlots[0].currentScene);

        }
        else
        {

            T_4A9DF98D.AddAttributeToEventLog("s_lb_ss1", "null");

        }

        if (T_A6E913D1.Instance.m_saveManager.m_currentHeaderSlots[1] != null)
        {

            T_4A9DF98D.AddAttributeToEventLog("s_lb_ss2", T_A6E913D1.Instance.m_saveManager.m_currentHeaderSlots[1].currentScene);

        }
        else
        {

            T_4A9DF98D.AddAttributeToEventLog("s_lb_ss2", "null");

        }

        if (T_A6E913D1.Instance.m_saveManager.m_currentHeaderSlots[2] != null)
        {

            T_4A9DF98D.AddAttributeToEventLog("s_lb_ss3", T_A6E913D1.Instance.m_saveManager.m_currentHeaderSlots[2].currentScene);

        }
        else
        {

            T_4A9DF98D.AddAttributeToEventLog("s_lb_ss3", "null");

        }

        // This value is the zero-based currentSlot, while AddCommonAttributes reports i32_saveslot
        // as currentSlot + 1. For slot index 0 the event therefore has s_lss_used "0" and
        // i32_saveslot 1.
        T_4A9DF98D.AddAttributeToEventLog("s_lss_used", T_A6E913D1.Instance.m_gameStateManager.currentSlot.ToString());

        // Set before AddCommonAttributes so this event gets s_episode "null". That call then
        // clears the flag.
        s_wentToShop = true;

        AddCommonAttributes();

        LogEvent("go_to_shop");

    }

    /// <summary>
    /// Logs one backtalk attempt. The bool is sent as 1 or 0, and the float duration is passed as
    /// is under an i32_ name.
    /// </summary>
    public static void LogBacktalk(string sequence, int attempt, int replies, bool success, float duration)
    {

        T_4A9DF98D.AddAttributeToEventLog("s_backtalksequence", sequence);

        T_4A9DF98D.AddMetricToEventLog("i32_attempt", attempt);

        T_4A9DF98D.AddMetricToEventLog("i32_replies", replies);

        T_4A9DF98D.AddMetricToEventLog("b_success", success ? 1 : 0);

        T_4A9DF98D.AddMetricToEventLog("i32_duration", duration);

        AddCommonAttributes();

        LogEvent("backtalk");

    }

    /// <summary>
    /// Logs the outfit the player switched to.
    /// </summary>
    public static void LogCustomization(string outfit)
    {

        T_4A9DF98D.AddAttributeToEventLog("s_outfit", outfit);

        AddCommonAttributes();

        LogEvent("customize");

    }

    /// <summary>
    /// Logs which graffiti was made, as a string attribute.
    /// </summary>
    public static void LogGraffiti(string graffiti)
    {

        T_4A9DF98D.AddAttributeToEventLog("s_graffiti", graffiti);

        AddCommonAttributes();

        LogEvent("graffiti");

    }

    /// <summary>
    /// The diary flag is sent as metric 1 or 0, followed by page count and time.
    /// </summary>
    public static void LogSMS(bool isDiarySms, int pages, int time)
    {

        if (isDiarySms)
        {

            T_4A9DF98D.AddMetricToEventLog("b_diary_sms", 1);

        }
        else
        {

            T_4A9DF98D.AddMetricToEventLog("b_diary_sms", 0);

        }

        T_4A9DF98D.AddMetricToEventLog("i32_pages", pages);

        T_4A9DF98D.AddMetricToEventLog("i32_time", time);

        AddCommonAttributes();

        LogEvent("diary_sms");
    }

    /// <summary>
    /// Logs an unlocked achievement by its id.
    /// </summary>
    public static void LogAchievement(string achievementId)
    {

        T_4A9DF98D.AddAttributeToEventLog("s_achievement_id", achievementId);

        AddCommonAttributes();

        LogEvent("achievement_get");

    }

    /// <summary>
    /// Adds the fields shared by every event. It reads and clears the one-shot flags, so calling it
    /// changes state. The s_episode rule works as follows: with no flag set, it writes "Episode N"
    /// for N &gt;= 1, otherwise "null". When s_wentToShop is set, or the data manager is missing,
    /// it writes "null" and clears s_wentToShop. When m_sessionStart is set, it writes no s_episode
    /// and clears that flag.
    /// </summary>
    static void AddCommonAttributes()
    {

        // Device local time in 24-hour, zero-padded form, with no time zone.
        string localTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

        T_4A9DF98D.AddAttributeToEventLog("d_localtime", localTime);

        if (T_A6E913D1.Instance != null && T_A6E913D1.Instance.m_gameDataManager != null && !s_wentToShop && !m_sessionStart)
        {

            if (T_A6E913D1.Instance.m_gameDataManager.currentEpisodeNumber >= 1)
            {

                T_4A9DF98D.AddAttributeToEventLog("s_episode", "Episode " + T_A6E913D1.Instance.m_gameDataManager.currentEpisodeNumber);

            }
            else
            {

                T_4A9DF98D.AddAttributeToEventLog("s_episode", "null");

            }

        }
        else if (!m_sessionStart)
        {

            T_4A9DF98D.AddAttributeToEventLog("s_episode", "null");

            s_wentToShop = false;

        }
        else
        {

            m_sessionStart = false;

        }

        if (s_episodeFinished)
        {

            T_4A9DF98D.AddAttributeToEventLog("s_lastboundaryid", "End of Episode " + T_A6E913D1.Instance.m_gameDataManager.currentEpisodeNumber);

            s_episodeFinished = false;

        }
        else if (T_A6E913D1.Instance != null && T_A6E913D1.Instance.m_gameStateManager != null && T_A6E913D1.Instance.m_gameStateManager.GetCurrentModel().HasCurrentCheckpoint())
        {

            string checkpointId = T_A6E913D1.Instance.m_gameStateManager.GetLastCheckpointIdentifier();

            if (!string.IsNullOrEmpty(checkpointId))
            {

                T_4A9DF98D.AddAttributeToEventLog("s_lastboundaryid", checkpointId);

            }
            else
            {

                T_4A9DF98D.AddAttributeToEventLog("s_lastboundaryid", "null checkpoint");

            }

        }
        else
        {

            T_4A9DF98D.AddAttributeToEventLog("s_lastboundaryid", "No checkpoint defined yet");

        }

        // An episode number of -1 leaves out the playthrough metric. Every other value, including
        // 0, reads the counter that LogEpisodeFinished increments.
        if (T_A6E913D1.Instance.m_gameDataManager.currentEpisodeNumber != -1)
        {

            float playthrough = T_A6E913D1.Instance.m_gameStateManager.GetFloatValue("i32_playthrough" + T_A6E913D1.Instance.m_gameDataManager.currentEpisodeNumber, 1);

            T_4A9DF98D.AddMetricToEventLog("i32_playthrough", playthrough);

        }

        // Unlike the checks around it, this line has no null guard and dereferences the game state
        // manager directly.
        T_4A9DF98D.AddMetricToEventLog("i32_stime_ingame", T_A6E913D1.Instance.m_gameStateManager.GetCurrentModel().GetTimeInGame());

        if (T_A6E913D1.Instance != null && T_A6E913D1.Instance.m_gameStateManager != null)
        {

            // Reported one-based, the same as Choices.save.
            T_4A9DF98D.AddMetricToEventLog("i32_saveslot", T_A6E913D1.Instance.m_gameStateManager.currentSlot + 1);

        }

    }

    /// <summary>
    /// Every event goes out through this one call to m_analytics, under the given name.
    /// </summary>
    static void LogEvent(string eventName)
    {

        T_A6E913D1.Instance.m_analytics.LogEvent(eventName);

    }

    /// <summary>
    /// First step of the profile chain. The request runs only for a signed-in account with a
    /// non-null uid. Otherwise the SvcOp is created but never executed, and the friends upload
    /// never starts. On a response, OnCreateUserProfile starts WaitForFriends.
    /// </summary>
    public static void InitPlayer()
    {

        s_serviceOperation = new SvcOp("CreateUserProfile", OnCreateUserProfile);

        if (AuthenticationManager.Instance != null && AuthenticationManager.Instance.PlayerAccount != null && AuthenticationManager.Instance.PlayerAccount.IsSignedIn())
        {

            string uid = AuthenticationManager.Instance.PlayerAccount.GetUID();

            if (uid != null)
            {

                s_serviceOperation.AddParameter("s_uid", uid);

                s_serviceOperation.Execute();

            }

        }

    }

    /// <summary>
    /// Uploads the friends list, serialized to JSON, as the POST body. The uid parameter is added
    /// only when signed in, but the request executes either way once a friends list exists.
    /// </summary>
    public static void InitPlayerFriends()
    {

        if (T_745393DF.s_currentUser != null && T_745393DF.s_currentUser.m_friendsList != null)
        {

            s_serviceOperation = new SvcOp("SetUserProfileFriends", OnSetUserProfileFriends);

            if (AuthenticationManager.Instance != null && AuthenticationManager.Instance.PlayerAccount != null && AuthenticationManager.Instance.PlayerAccount.IsSignedIn())
            {

                s_serviceOperation.AddParameter("s_uid", AuthenticationManager.Instance.PlayerAccount.GetUID());

            }

            string friendsJson = JsonConvert.SerializeObject(T_745393DF.s_currentUser.m_friendsList);

            s_serviceOperation.SetPostBody(friendsJson);

            s_serviceOperation.Execute();

        }

    }

    /// <summary>
    /// Posts the current episode's choices when the account is signed in. The labels always come
    /// from the episode 1 tables in T_BC23BA97, whatever the episode number. For an episode outside
    /// 1 to 4, only episode, save and statFinal are sent. Every label across the given keys must be
    /// distinct, because Dictionary.Add throws on a repeated key.
    /// </summary>
    public static void SendChoicesToServer(List<string> majorChoices, List<string> minorChoices)
    {

        s_serviceOperation = new SvcOp("UpdateUserProfileGameSpecific", OnUpdateUserProfile);

        if (AuthenticationManager.Instance != null && AuthenticationManager.Instance.PlayerAccount != null && AuthenticationManager.Instance.PlayerAccount.IsSignedIn())
        {

            if (!string.IsNullOrEmpty(AuthenticationManager.Instance.PlayerAccount.GetUID()))
            {

                s_serviceOperation.AddParameter("s_uid", AuthenticationManager.Instance.PlayerAccount.GetUID());

            }


            // A fresh struct on each call means dictionaries from earlier calls cannot leak into
            // this payload.
            s_choices = new Choices();


            s_choices.episode = T_A6E913D1.Instance.m_gameDataManager.currentEpisodeNumber;
            s_choices.save = T_A6E913D1.Instance.m_gameStateManager.currentSlot + 1;
            s_choices.statFinal = false;

            if (T_A6E913D1.Instance.m_gameDataManager.currentEpisodeNumber == 1)
            {

                s_choices.E1 = new Dictionary<string, bool>();

                foreach (string key in majorChoices)
                {

                    string[] options;

                    int val = T_A6E913D1.Instance.m_gameStateManager.GetCurrentModel().GetVal(key);

                    T_BC23BA97.m_e1MajorChoices.TryGetValue(key, out options);

                    if (options != null)
                    {

                        // Major choice rule: value 0 or 1 marks options[0] true and options[1]
                        // false, and value 2 reverses that. Any other value adds nothing. For
                        // example, options {"A", "B"} with value 2 gives {"B": true, "A": false}.
                        if (val == 0 || val == 1)
                        {

                            if (options.Length > 0)
                            {

                                s_choices.E1.Add(options[0], true);

                            }

                            if (options.Length > 1)
                            {

                                s_choices.E1.Add(options[1], false);

                            }

                        }
                        else if (val == 2)
                        {

                            if (options.Length > 1)
                            {

                                s_choices.E1.Add(options[1], true);

                            }

                            if (options.Length > 0)
                            {

                                s_choices.E1.Add(options[0], false);

                            }

                        }

                    }

                }

                foreach (string key in minorChoices)
                {

                    string[] options;

                    int val = T_A6E913D1.Instance.m_gameStateManager.GetCurrentModel().GetVal(key);

                    T_BC23BA97.m_e1MinorChoices.TryGetValue(key, out options);

                    if (options != null)
                    {

                        // Minor choices may have a third option. The label at index val - 1 is
                        // marked true (value 0 counts as 1), and the other labels that exist are
                        // marked false. For example, value 3 with options {"A", "B", "C"} gives
                        // {"C": true, "A": false, "B": false}.
                        if (val == 0 || val == 1)
                        {

                            if (options.Length > 0)
                            {

                                s_choices.E1.Add(options[0], true);

                            }

                            if (options.Length > 1)
                            {

                                s_choices.E1.Add(options[1], false);

                            }

                            if (options.Length > 2)
                            {

                                s_choices.E1.Add(options[2], false);

                            }

                        }
                        else if (val == 2)
                        {

                            if (options.Length > 1)
                            {

                                s_choices.E1.Add(options[1], true);

                            }

                            if (options.Length > 0)
                            {

                                s_choices.E1.Add(options[0], false);

                            }

                            if (options.Length > 2)
                            {

                                s_choices.E1.Add(options[2], false);

                            }

                        }
                        else if (val == 3)
                        {

                            if (options.Length > 2)
                            {

                                s_choices.E1.Add(options[2], true);

                            }

                            if (options.Length > 0)
                            {

                                s_choices.E1.Add(options[0], false);

                            }

                            if (options.Length > 1)
                            {

                                s_choices.E1.Add(options[1], false);

                            }

                        }


                    }

                }

            }
            else if (T_A6E913D1.Instance.m_gameDataManager.currentEpisodeNumber == 2)
            {

                // Same major and minor rules as for episode 1, written into E2 for episode 2.
                s_choices.E2 = new Dictionary<string, bool>();

                foreach (string key in majorChoices)
                {

                    string[] options;

                    int val = T_A6E913D1.Instance.m_gameStateManager.GetCurrentModel().GetVal(key);

                    T_BC23BA97.m_e1MajorChoices.TryGetValue(key, out options);

                    if (options != null)
                    {

                        if (val == 0 || val == 1)
                        {

                            if (options.Length > 0)
                            {

                                s_choices.E2.Add(options[0], true);

                            }

                            if (options.Length > 1)
                            {

                                s_choices.E2.Add(options[1], false);

                            }

                        }
                        else if (val == 2)
                        {

                            if (options.Length > 1)
                            {

                                s_choices.E2.Add(options[1], true);

                            }

                            if (options.Length > 0)
                            {

                                s_choices.E2.Add(options[0], false);

                            }

                        }

                    }

                }

                foreach (string key in minorChoices)
                {

                    string[] options;

                    int val = T_A6E913D1.Instance.m_gameStateManager.GetCurrentModel().GetVal(key);

                    T_BC23BA97.m_e1MinorChoices.TryGetValue(key, out options);

                    if (options != null)
                    {

                        if (val == 0 || val == 1)
                        {

                            if (options.Length > 0)
                            {

                                s_choices.E2.Add(options[0], true);

                            }

                            if (options.Length > 1)
                            {

                                s_choices.E2.Add(options[1], false);

                            }

                            if (options.Length > 2)
                            {

                                s_choices.E2.Add(options[2], false);

                            }

                        }
                        else if (val == 2)
                        {

                            if (options.Length > 1)
                            {

                                s_choices.E2.Add(options[1], true);

                            }

                            if (options.Length > 0)
                            {

                                s_choices.E2.Add(options[0], false);

                            }

                            if (options.Length > 2)
                            {

                                s_choices.E2.Add(options[2], false);

                            }

                        }
                        else if (val == 3)
                        {

                            if (options.Length > 2)
                            {

                                s_choices.E2.Add(options[2], true);

                            }

                            if (options.Length > 0)
                            {

                                s_choices.E2.Add(options[0], false);

                            }

                            if (options.Length > 1)
                            {

                                s_choices.E2.Add(options[1], false);

                            }

                        }

                    }

                }

            }
            else if (T_A6E913D1.Instance.m_gameDataManager.currentEpisodeNumber == 3)
            {

                // Same rules again, written into E3 for episode 3.
                s_choices.E3 = new Dictionary<string, bool>();

                foreach (string key in majorChoices)
                {

                    string[] options;

                    int val = T_A6E913D1.Instance.m_gameStateManager.GetCurrentModel().GetVal(key);

                    T_BC23BA97.m_e1MajorChoices.TryGetValue(key, out options);

                    if (options != null)
                    {

                        if (val == 0 || val == 1)
                        {

                            if (options.Length > 0)
                            {

                                s_choices.E3.Add(options[0], true);

                            }

                            if (options.Length > 1)
                            {

                                s_choices.E3.Add(options[1], false);

                            }

                        }
                        else if (val == 2)
                        {

                            if (options.Length > 1)
                            {

                                s_choices.E3.Add(options[1], true);

                            }

                            if (options.Length > 0)
                            {

                                s_choices.E3.Add(options[0], false);

                            }

                        }

                    }

                }

                foreach (string key in minorChoices)
                {

                    string[] options;

                    int val = T_A6E913D1.Instance.m_gameStateManager.GetCurrentModel().GetVal(key);

                    T_BC23BA97.m_e1MinorChoices.TryGetValue(key, out options);

                    if (options != null)
                    {

                        if (val == 0 || val == 1)
                        {

                            if (options.Length > 0)
                            {

                                s_choices.E3.Add(options[0], true);

                            }

                            if (options.Length > 1)
                            {

                                s_choices.E3.Add(options[1], false);

                            }

                            if (options.Length > 2)
                            {

                                s_choices.E3.Add(options[2], false);

                            }

                        }
                        else if (val == 2)
                        {

                            if (options.Length > 1)
                            {

                                s_choices.E3.Add(options[1], true);

                            }

                            if (options.Length > 0)
                            {

                                s_choices.E3.Add(options[0], false);

                            }

                            if (options.Length > 2)
                            {

                                s_choices.E3.Add(options[2], false);

                            }

                        }
                        else if (val == 3)
                        {

                            if (options.Length > 2)
                            {

                                s_choices.E3.Add(options[2], true);

                            }

                            if (options.Length > 0)
                            {

                                s_choices.E3.Add(options[0], false);

                            }

                            if (options.Length > 1)
                            {

                                s_choices.E3.Add(options[1], false);

                            }

                        }


                    }

                }


            }
            else if (T_A6E913D1.Instance.m_gameDataManager.currentEpisodeNumber == 4)
            {

                // Same rules again, written into E4 for episode 4.
                s_choices.E4 = new Dictionary<string, bool>();

                foreach (string key in majorChoices)
                {

                    string[] options;

                    int val = T_A6E913D1.Instance.m_gameStateManager.GetCurrentModel().GetVal(key);

                    T_BC23BA97.m_e1MajorChoices.TryGetValue(key, out options);

                    if (options != null)
                    {

                        if (val == 0 || val == 1)
                        {

                            if (options.Length > 0)
                            {

                                s_choices.E4.Add(options[0], true);

                            }

                            if (options.Length > 1)
                            {

                                s_choices.E4.Add(options[1], false);

                            }

                        }
                        else if (val == 2)
                        {

                            if (options.Length > 1)
                            {

                                s_choices.E4.Add(options[1], true);

                            }

                            if (options.Length > 0)
                            {

                                s_choices.E4.Add(options[0], false);

                            }

                        }

                    }

                }

                foreach (string key in minorChoices)
                {

                    string[] options;

                    int val = T_A6E913D1.Instance.m_gameStateManager.GetCurrentModel().GetVal(key);

                    T_BC23BA97.m_e1MinorChoices.TryGetValue(key, out options);

                    if (options != null)
                    {

                        if (val == 0 || val == 1)
                        {

                            if (options.Length > 0)
                            {

                                s_choices.E4.Add(options[0], true);

                            }

                            if (options.Length > 1)
                            {

                                s_choices.E4.Add(options[1], false);

                            }

                            if (options.Length > 2)
                            {

                                s_choices.E4.Add(options[2], false);

                            }

                        }
                        else if (val == 2)
                        {

                            if (options.Length > 1)
                            {

                                s_choices.E4.Add(options[1], true);

                            }

                            if (options.Length > 0)
                            {

                                s_choices.E4.Add(options[0], false);

                            }

                            if (options.Length > 2)
                            {

                                s_choices.E4.Add(options[2], false);

                            }

                        }
                        else if (val == 3)
                        {

                            if (options.Length > 2)
                            {

                                s_choices.E4.Add(options[2], true);

                            }

                            if (options.Length > 0)
                            {

                                s_choices.E4.Add(options[0], false);

                            }

                            if (options.Length > 1)
                            {

                                s_choices.E4.Add(options[1], false);

                            }

                        }

                    }


                }

            }


            // NullValueHandling.Ignore drops the three unfilled episode dictionaries, so the body
            // carries only the current episode's map.
            string choicesJson = JsonConvert.SerializeObject(s_choices, Formatting.None, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });

            s_serviceOperation.SetPostBody(choicesJson);

            s_serviceOperation.Execute(HTTPMethod.POST);

            // Drops the sent dictionaries after the request is started. The next call builds a new
            // struct in any case.
            s_choices.E1 = null;
            s_choices.E2 = null;
            s_choices.E3 = null;
            s_choices.E4 = null;


        }

    }

    /// <summary>
    /// Asks for friends' stats for the given episode, and only when signed in. The shared
    /// friendsChoices store is cleared first, so stale entries are gone before new results arrive.
    /// The caller's callback receives the response instead of a handler in this class.
    /// </summary>
    public static void GetFriendChoices(Action<ResponseContext> callback, int episode)
    {

        if (AuthenticationManager.Instance != null && AuthenticationManager.Instance.PlayerAccount != null && AuthenticationManager.Instance.PlayerAccount.IsSignedIn())
        {

            if (T_4A9DF98D.friendsChoices != null)
            {

                T_4A9DF98D.friendsChoices.Clear();

            }

            s_serviceOperation = new SvcOp("GetFriendsProfileStats", callback);

            s_serviceOperation.AddParameter("s_uid", AuthenticationManager.Instance.PlayerAccount.GetUID());

            s_serviceOperation.AddParameter("i16_episode", episode.ToString());

            s_serviceOperation.Execute();

        }
    }

    /// <summary>
    /// Requests the community totals for an episode. Unlike the friends request, no uid is sent.
    /// </summary>
    public static void GetWorldChoices(Action<ResponseContext> callback, int episode)
    {

        if (AuthenticationManager.Instance != null && AuthenticationManager.Instance.PlayerAccount != null && AuthenticationManager.Instance.PlayerAccount.IsSignedIn())
        {

            s_serviceOperation = new SvcOp("CommunityFactsGetEpisode", callback);
            s_serviceOperation.AddParameter("i16_episode", episode.ToString());

            s_serviceOperation.Execute();

        }

    }

    /// <summary>
    /// Logs the status and then starts WaitForFriends on the T_A6E913D1 instance, whether or not a
    /// response object arrived.
    /// </summary>
    static void OnCreateUserProfile(ResponseContext response)
    {

        if (response != null)
        {

            Debug.Log(response.StatusMessage);

        }

        T_A6E913D1.Instance.StartCoroutine(WaitForFriends());

    }

    static void OnSetUserProfileFriends(ResponseContext response)
    {

        if (response != null)
        {

            Debug.Log(response.StatusMessage);

        }

    }

    static void OnUpdateUserProfile(ResponseContext response)
    {
        if (response != null)
        {

            Debug.Log(response.StatusMessage);

        }
    }


    /// <summary>
    /// Reads one friend's choices from a stats response and adds them to T_4A9DF98D.friendsChoices,
    /// keyed by the OS-UID response header. The expected path is d, then c_ep_{episode}, then
    /// c_save_{slot + 1}, then c_facts. For example, with episode 2 and slot index 0 the path is
    /// d["c_ep_2"]["c_save_1"]["c_facts"].
    /// </summary>
    static void OnFriendProfileStats(ResponseContext response)
    {

        if (response != null)
        {

            Debug.Log(response.StatusMessage);

        }

        if (response == null || response.Body == null)
        {

            return;

        }

        object decoded = T_30B8C6F6.jsonDecode(response.Body.ToString());

        Hashtable root = null;
        Hashtable data = null;
        Hashtable episodeTable = null;
        Hashtable saveTable = null;
        Hashtable facts = null;

        // A missing key yields null, so the next index throws, and a wrong type fails its cast.
        // The empty catch absorbs both, which leaves facts null, so nothing is added.
        try
        {

            root = (Hashtable)decoded;

            data = (Hashtable)root["d"];

            episodeTable = (Hashtable)data["c_ep_" + T_A6E913D1.Instance.m_gameDataManager.currentEpisodeNumber];

            saveTable = (Hashtable)episodeTable["c_save_" + (T_A6E913D1.Instance.m_gameStateManager.currentSlot + 1)];

            facts = (Hashtable)saveTable["c_facts"];

        }
        catch
        {
        }

        Dictionary<string, bool> choices = new Dictionary<string, bool>();

        if (facts != null)
        {

            foreach (string key in facts.Keys)
            {

                // __metadata is not a choice and is skipped.
                if (key.Equals("__metadata"))
                {

                    continue;

                }

                // Only a value whose string form equals "true" is stored as true. Every other
                // value is stored as false.
                string val = facts[key].ToString();

                if (val.Equals("true"))
                {

                    choices.Add(key, true);

                }
                else
                {

                    choices.Add(key, false);

                }

            }


            // A friend whose uid is already present makes Add throw, so each friend's response
            // should arrive at most once after the store is cleared.
            T_4A9DF98D.friendsChoices.Add(response.Headers["OS-UID"], choices);

        }

    }

    /// <summary>
    /// Checks m_hasFriends up to 60 times, waiting on T_DAEEFD72.Seconds(1) between checks. If the
    /// flag turns true, the friends list is uploaded. If it never does, the coroutine ends without
    /// a request.
    /// </summary>
    static IEnumerator WaitForFriends()
    {

        int attempts = 60;

        while (!T_745393DF.s_currentUser.m_hasFriends && attempts > 0)
        {

            attempts--;

            yield return T_DAEEFD72.Seconds(1);

        }

        if (T_745393DF.s_currentUser.m_hasFriends)
        {

            InitPlayerFriends();

        }



    }

}
