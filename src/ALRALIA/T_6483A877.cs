/*
 * Diary page journal entry, keyed by day, whose flags use the "Show_Page" and "Seen_Page" prefixes
 * and whose triggered text goes to the journal's diary tab.
 */
using System;

namespace ALRALIA
{
	public class T_6483A877 : T_BA92A050
	{
        public bool unlockedAtStart { get; set; }
        public int day { get; set; }

        public string dreamScene { get; set; }

        public override string ShouldShowSaveName { get { return "Show_Page" + nodeName; } }
        public override string SeenSaveName { get { return "Seen_Page" + nodeName; } }

        public override bool ShouldShow
        {
            get
            {
                // A page shows without its flag when it is on day 0, has a dream scene or is
                // unlocked at start. For example, day 3 with no dream scene and not unlocked falls
                // back to the stored flag.
                if (day == 0 || !String.IsNullOrEmpty(dreamScene) || unlockedAtStart)
                    return true;
                return base.ShouldShow;
            }

            set
            {
                base.ShouldShow = value;
            }
        }

        public override void TextTriggered(string text, string localizationKey)
        {
            base.TextTriggered(text, localizationKey);
            var wind = T_E7B3064D.Singleton.GetWindow<T_7F8868E>("JournalWindow");
            wind.TextTriggered(this, text, localizationKey, eJournalTab.kDiary);
        }
	}
}
