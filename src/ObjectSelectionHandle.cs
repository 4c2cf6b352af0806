using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A story object that the prototyping tool can select. The model objects it refers to by tag are
/// linked to the tagged scene objects as their tags register.
/// </summary>
public class ObjectSelectionHandle : IModelIDOwner
{
    public string nodeName { get; set; }

    public readonly Dictionary<IModelIDOwner, GameObject> m_taggedObjects = new Dictionary<IModelIDOwner, GameObject>();

    public void LinkUpTaggedObject(IModelIDOwner unlinkedObject, GameObject taggedObject)
    {
        m_taggedObjects[unlinkedObject] = taggedObject;
    }
}
