using System;
using UnityEngine;
using Newtonsoft.Json;

/// <summary>
/// Serializable structure to store a character
/// </summary>
public class DialogModel : ImageModel
{
    public enum eSex
    {
        kFemale,
        kMale,
    }

    /// <summary>
    /// Read from the serialized data with the other character fields.
    /// </summary>
    public eSex sex { get; set; }
}
