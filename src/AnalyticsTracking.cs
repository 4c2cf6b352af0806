/*
 * Builds static lookup tables that pair episode-one choice variable names with readable
 * descriptions, split into major and minor choices. AnalyticsManager.Init calls Init. Each call
 * builds fresh dictionaries, so repeated calls do not hit duplicate keys. Until Init runs, both
 * fields are null.
 */
using System.Collections.Generic;
using UnityEngine;


public class AnalyticsTracking
{
    public AnalyticsTracking()
    {

    }

    //CHOICE
    //0 - You ran
    //1 - You attacked
    public static Dictionary<string, string[]> m_e1MajorChoices;
    /// <summary>
    /// In each array, the position stands for the choice value, as the note above shows for the
    /// first major entry: index 0 holds the first description and 1 the second.
    /// </summary>
    public static Dictionary<string, string[]> m_e1MinorChoices;

    public static void Init()
    {
        // Dictionary.Add throws on a repeated key, so each variable name may appear only once per
        // table.
        m_e1MajorChoices = new Dictionary<string, string[]>();
        m_e1MajorChoices.Add("E1_S01B_STATS_ATTACKGUY", new string[] { "You Ran", "You Attacked" });
        m_e1MajorChoices.Add("E1_S02C_STATS_JOYCEHONEST", new string[] {"You were kind to Joyce", "You were mean to Joyce"});
        m_e1MajorChoices.Add("E1_S04A_STATS_NATHANSTANDUP", new string[] {"You stayed out of the fight", "You defended Nathan"});
        m_e1MajorChoices.Add("E1_S08_STATS_FRIENDSHIP", new string[] {"You told Rachel you are just friends",  "You told Rachel you are more than just friends"});

        m_e1MinorChoices = new Dictionary<string, string[]>();
        m_e1MinorChoices.Add("E1_S01B_STATS_STEALMONEY", new string[] {"You didn't take the money","You took the money"});
        m_e1MinorChoices.Add("E1_S01B_STATS_FRANKPOT", new string[] {"You didn't purchase pot from Frank","You purchased pot from Frank"});
        m_e1MinorChoices.Add("E1_S02B_STATS_JOYCEBOOK", new string[] {"You didn't read Joyce's self-help book", "You read Joyce's self-help book"});
        m_e1MinorChoices.Add("E1_S02B_STATS_PHOTO", new string[] {"You didn't put the photo of William on the dresser","You put the photo of William on the dresser"});
        m_e1MinorChoices.Add("E1_S02C_STATS_SLIPMONEY", new string[] {"You didn't slip money into Joyce's purse","You slipped money into Joyce's purse"});
        m_e1MinorChoices.Add("E1_S04A_STATS_ELIOTPLAY", new string[] {"You told Eliot you wouldn’t go to the play with him","You told Eliot you would go to the play with him"});
        // This entry has three descriptions, so a value of 2 also has text here, while every other
        // entry stops at index 1.
        m_e1MinorChoices.Add("E1_S04A_STATS_SKIPDEMO", new string[] {"You didn't listen to Skip's demo.","You told Skip you liked his demo","You told Skip his demo was just okay"});
        m_e1MinorChoices.Add("E1_S04A_STATS_PLAYRPG", new string[] {"You didn't play the table top game with Steph and Mikey" ,"You played the table top game with Steph and Mikey"});
        m_e1MinorChoices.Add("E1_S04A_STATS_HOMEWORK", new string[] {"You didn't sabotage Victoria's homework","You sabotaged Victoria's homework"});
        m_e1MinorChoices.Add("E1_S04D_STATS_TRUELOVE", new string[] {"You told Rachel falling in love is stupid","You told Rachel you believe in love"});
        m_e1MinorChoices.Add("E1_S05_STATS_MUSICSHARE", new string[] {"You didn't share earbuds with Rachel","You shared earbuds with Rachel"});
        m_e1MinorChoices.Add("E1_S05_STATS_TRAINJUMP", new string[] {"You didn't jump out of the train","You jumped out of the train"});
    }
}
