namespace StoryEngine {
    /// <summary>
    /// A character's model node in the scene data; its children hold the character's performance data
    /// (the viseme set among them).
    /// </summary>
    public class ActorModel : BRAROTOR.HierarchicalDataObject {
    }
}
