namespace Core
{
    /// <summary>
    /// Marks a data object's property as one the designer edits in the tool's inspector.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Property | System.AttributeTargets.Field)]
    public class InspectableAttribute : System.Attribute
    {
    }
}
