// Stand-in for Unity's queued legacy animation (Animation.CrossFadeQueued and QueueMode): the queued copy of a
// clip's state is added beside it and, with PlayNow, starts at once.
namespace UnityEngine
{
    public enum QueueMode { CompleteOthers = 0, PlayNow = 2 }

    public static class AnimationQueue
    {
        /// <summary>Adds a copy of the named clip's state and plays it (PlayNow) or leaves it waiting; null if the clip is not there.</summary>
        public static AnimationState CrossFadeQueued(this Animation animation, string name, float fadeLength, QueueMode queue)
        {
            AnimationState source = animation[name];
            if (source == null) return null;
            string copy = name + " - Queued Clone";
            animation.AddClip(source.clip, copy);
            AnimationState state = animation[copy];
            state.layer = source.layer;
            if (queue == QueueMode.PlayNow) animation.Play(copy);
            return state;
        }
    }
}
