using System;
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json;

/// <summary>
/// Serializable base for story objects, with an object name and an editor comment
/// </summary>
public class StoryObjectModel : BaseJsonSerializableClass
{
    public string comment { get; set; }
    public string objectName { get; set; }
}

/// <summary>
/// Serializable story verb/interactible hotspot
/// </summary>
public class VerbModel : BaseJsonSerializableClass
{
    /// <summary>
    /// Flags can be combined; for example, kTrigger | kBoundary = 3.
    /// </summary>
    [Flags]
    public enum StoryVerbFlag
    {
        kNone               = 0,
        kTrigger            = 1 << 0,
        kBoundary           = 1 << 1,
    }

    public enum eInteractionLoc
    {
        kLeft,
        kRight,
        kTop,
        kBottom,
    }

    public eInteractionLoc interactionLocation { get; set; }
    public StoryVerbFlag flags { get; set; }
}

/// <summary>
/// Serializable location point
/// </summary>
public class LocationPointModel : ImageModel
{
}

/// <summary>
/// Serializable variable with an initial value
/// </summary>
public class VariableModel : StoryObjectModel
{
    /// <summary>
    /// Story variables start as integers, while float values are stored separately at runtime.
    /// </summary>
    public int initialValue { get; set; }
}

/// <summary>
/// Serializable item with its initial owner and texture identifier
/// </summary>
public class ItemModel : StoryObjectModel
{
    /// <summary>
    /// Stored as a reference that is resolved by the pointer fixup after loading.
    /// </summary>
    [PointerReference]
    public DialogModel initalOwnedBy { get; set; }

    public string textureName { get; set; }
}

/// <summary>
/// Serializable structure with an asset filename string to load asset files
/// </summary>
public class ImageModel : StoryObjectModel
{
    public string assetFilename { get; set; }
}

/// <summary>
/// Serializable asset structure which encapsulates the full game state
/// </summary>
public class TJsonStoryBible : StoryObjectModel
{
    /// <summary>
    /// Filled in by Init after loading, not from the data itself.
    /// </summary>
    public Dictionary<string, DialogModel> characterDictionary;

    public List<VariableModel> variables { get; set; }
    public List<ItemModel> items { get; set; }
    public List<DialogModel> characters { get; set; }

    public List<LocationPointModel> locations { get; set; }
    public List<VerbModel> verbs { get; set; }


    /// <summary>
    /// Lists start empty so data that omits a section still leaves it non-null.
    /// </summary>
    public TJsonStoryBible()
    {
        variables = new List<VariableModel>();
        items = new List<ItemModel>();
        characters = new List<DialogModel>();
        verbs = new List<VerbModel>();
        locations = new List<LocationPointModel>();   
    }

    public override void PostLoad(Transform parent)
    {
        base.PostLoad(parent);
        Init();
    }

    /// <summary>
    /// Build the character lookup keyed by the lower case node name
    /// </summary>
    public void Init()
    {
        characterDictionary = new Dictionary<string, DialogModel>();
        for (int i = 0; i < characters.Count; i++)
        {
            // Keys are lower-cased node names, so two characters whose names differ only by case
            // make Add throw.
            characterDictionary.Add(characters[i].nodeName.ToLower(), characters[i]);
        }
    }
}
