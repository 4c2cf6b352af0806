using System;
using UnityEngine;

/// <summary>
/// Serializable callback identified type, does not exist in the model folder yet will serve the function of
/// allowing Value changes to be evaluated after activations
/// </summary>
public class GameStateModelCallback : BaseJsonSerializableClass
{
    /// <summary>
    /// Names the object whose value changed.
    /// </summary>
    public string objectName { get; set; }
}
