/*
 * Biography journal entry that keeps paragraph strings and forwards triggered text to the journal
 * window's people tab. Entries marked unlockedAtStart always show; the others read the stored show
 * flag.
 */
using System.Collections.Generic;

namespace ALRALIA
{
	public class T_6468FA9D : T_BA92A050
	{
        public bool unlockedAtStart { get; set; }

		private List<string> m_paragraphData = new List<string>();
		public List<string> paragraphData
		{
			get { return m_paragraphData; }
			set { m_paragraphData = value; }
		}

        /// <summary>
        /// For a node named X the flags are Show_BioX and Seen_BioX.
        /// </summary>
        public override string ShouldShowSaveName { get { return "Show_Bio" + nodeName; } }
        public override string SeenSaveName { get { return "Seen_Bio" + nodeName; } }

        public override bool ShouldShow
        {
            get
            {
                if (unlockedAtStart)
                {
                    return true;
                }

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
            wind.TextTriggered(this, text, localizationKey, eJournalTab.kPeople);
        }
	}
}
