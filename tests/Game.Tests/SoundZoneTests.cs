using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>Level content for sound zones: the free-roam street's emitter and its zone at the door.</summary>
    public class SoundZoneTests : LevelTest
    {
        /// <summary>The cues the emitter's voices play.</summary>
        private static string[] Cues(CriAudioEmitter emitter)
            => emitter.GetComponentsInChildren<CriAtomSource>().Where(s => s.status == CriAtomSource.Status.Playing).Select(s => s.cueName).ToArray();

        [Fact]
        public void TheCharacterStandingInTheDoorZoneCrossfadesTheStreetEmitterToTheZonesCue()
        {
            Program.BuildFirstScene();
            Frames(2);
            GameManager game = GameManager.Instance;
            game.m_levelManager.SwitchToLevel(new T_BC4FDA9D { Name = "E1_FreeRoam", BundleFilename = "e1_freeroam.unity3d", BundleLocFilename = "e1_freeroam_loc.unity3d" });
            // As the level loads, the emitter starts its own cue; the character, placed at the door, stands in the zone,
            // whose cue fades in while the emitter's fades out.
            bool crossfading = false;
            for (int i = 0; i < 300 && game.m_levelManager.LoadInProgress; i++)
            {
                Frames(1);
                CriAudioEmitter street = Object.FindObjectOfType<CriAudioEmitter>();
                crossfading |= street != null && Cues(street).Contains("Ambience_Wind") && Cues(street).Contains("Ambience_Rain");
            }
            Assert.True(crossfading);
            CriAudioEmitter emitter = GameObject.Find("StreetAmbience").GetComponent<CriAudioEmitter>();
            Assert.Equal("Ambience_Rain", emitter.m_cueName);
            Assert.Equal(new[] { "Ambience_Rain" }, Cues(emitter));
        }
    }
}
