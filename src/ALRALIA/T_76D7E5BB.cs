/*
 * Poster journal entry whose show flag is keyed by texture name and which always reports itself as
 * seen. Triggered text goes to the journal's locations tab if the journal window is open, else to
 * the poster window if that is open, else nowhere.
 */
using UnityEngine;

namespace ALRALIA
{
	public class T_76D7E5BB : T_BA92A050
	{
        public string textureName { get; set; }
        public string location { get; set; }

        public override string ShouldShowSaveName { get { return "Show_Poster" + textureName; } }
        public override bool Seen { get { return true; } set { return; } }

        public override void TextTriggered(string text, string localizationKey)
        {
            base.TextTriggered(text, localizationKey);

            if (T_E7B3064D.Singleton.IsWindowOpen("JournalWindow"))
            {
                var wind = T_E7B3064D.Singleton.GetWindow<T_7F8868E>("JournalWindow");
                wind.TextTriggered(this, text, localizationKey, eJournalTab.kLocations);
            }
            else if (T_E7B3064D.Singleton.IsWindowOpen("PosterWindow"))
            {
                var wind = T_E7B3064D.Singleton.GetWindow<T_2CD30DA2>("PosterWindow");
                wind.TextTriggered(this, text, localizationKey);
            }
        }
	}
}
