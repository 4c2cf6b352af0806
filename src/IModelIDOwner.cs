/// <summary>
/// An object of the story model, known by its node name.
/// </summary>
public interface IModelIDOwner
{
    string nodeName { get; }
}
