/*
 * Holds data for a backtalk cue: a cue name, sheet name, song name and artist. Each is an
 * auto-property that starts as null and is never checked here.
 */
using ALRALIA;
using GALROLIA3;
using BRAROTOR;

namespace _1C948E24B
{
    public class BacktalkCue : T_5F9933AE
    {
        //////////////////////////////////////////////////////////////////////////
		/////	Constructor

        public BacktalkCue() : base()
        {
        }

        //////////////////////////////////////////////////////////////////////////
		/////	Properties

        public string cueName { get; set; }
        public string sheetName { get; set; }
        public string songName { get; set; }
        public string artist { get; set; }
    }
}
