/*
 * Saves a state change for one episode and reads the slot back, checking that only that episode
 * changed. The first episode is set to kFinished, the model is saved and slot 0 is loaded again.
 * The second episode must still read kNotPlayed. Continue made slot 0 current, which is why
 * LoadCurrentModel(0) reads back what SaveCurrentModel wrote.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>Saved progress read back: each episode keeps its own state through a save and a load.</summary>
    public class SavedProgressTests : EngineTest
    {
        [Fact]
        public void ASlotReadBackKeepsEachEpisodesState()
        {
            Program.BuildFirstScene();
            Frames(1400);
            Program.Run("click UIRoot(Clone)/Camera/MainMenuWindow/Title/Continue");
            Frames(60);
            GameStateManager state = GameManager.Instance.m_gameStateManager;
            var episodes = GameManager.Instance.m_gameDataManager.episodes;
            state.GetCurrentModel().SetEpisodeStateByName(episodes[0].nodeName, EpisodePlaythroughModel.eEpisodePlayState.kFinished);
            Assert.True(state.SaveCurrentModel());
            Frames(10);
            // The ten frames after the save and after the load give each operation time to finish
            // before the model is read.
            Assert.True(state.LoadCurrentModel(0));
            Frames(10);
            GameStateModel model = state.GetCurrentModel();
            Assert.Equal(EpisodePlaythroughModel.eEpisodePlayState.kFinished, model.GetEpisodeStateByName(episodes[0].nodeName));
            Assert.Equal(EpisodePlaythroughModel.eEpisodePlayState.kNotPlayed, model.GetEpisodeStateByName(episodes[1].nodeName));
        }
    }
}
