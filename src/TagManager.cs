/*
 * Maps friendly names to TaggedObject instances and defers lookups that miss. A GetTag miss
 * records its sender, the object to link and the name once. When RegisterTag later adds that name,
 * each waiting sender's LinkUpTaggedObject is called with the new tag's GameObject and its record
 * is dropped. A name keeps its first registrant, and later objects with the same name are turned
 * away.
 */
using System;
using System.Collections.Generic;

public class TagManager
{
    private Dictionary<string, TaggedObject> m_tags;
    private List<LinkupFailure> m_linkupFailures;

    public TagManager()
    {
        m_tags = new Dictionary<string, TaggedObject>();
        m_linkupFailures = new List<LinkupFailure>();
    }

    public void Initialize()
    {
        // owner registries persist, but the items owned by them might change
        if (m_tags == null)
        {
            m_tags = new Dictionary<string, TaggedObject>();
        }

        // Clearing also drops unresolved linkup requests, so those senders are linked only if they
        // look the name up again.
        m_tags.Clear();

        if (m_linkupFailures == null)
        {
            m_linkupFailures = new List<LinkupFailure>();
        }

        m_linkupFailures.Clear();
    }

    /// <summary>
    /// Returns true only when the name is registered for the first time; the same object again
    /// returns false silently, and a different object returns false with a warning.
    /// </summary>
    public bool RegisterTag(TaggedObject tag)
    {
        if (!m_tags.ContainsKey(tag.m_friendlyName))
        {
            m_tags.Add(tag.m_friendlyName, tag);
            // Resolution runs after insertion, so a LinkUpTaggedObject callback that looks up this
            // name finds it.
            ResolveLinkupFailures(tag);
            return true;
        }
        else if (m_tags[tag.m_friendlyName] != tag)
        {
            GameLog.WarningMsg(string.Format("TagManager; The tag: {0} was added by multiple objects: {1}  &  {2}",
                tag.m_friendlyName, m_tags[tag.m_friendlyName].gameObject.name, tag.gameObject.name));
        }

        return false;
    }

    /// <summary>
    /// True whenever the name is taken, even by a different object, in which case a warning is
    /// logged.
    /// </summary>
    public bool HasRegisteredTag(TaggedObject tag)
    {
        if (m_tags.ContainsKey(tag.m_friendlyName))
        {
            if (m_tags[tag.m_friendlyName] != tag)
            {
                GameLog.WarningMsg(string.Format("TagManager; The tag: {0} was added by multiple objects: {1}  &  {2}",
                    tag.m_friendlyName, m_tags[tag.m_friendlyName].gameObject.name, tag.gameObject.name));
            }

            return true;
        }

        return false;
    }

    /// <summary>
    /// Removal goes by name only; the stored object is not compared with tag.
    /// </summary>
    public void UnRegisterTag(TaggedObject tag)
    {
        if (m_tags.ContainsKey(tag.m_friendlyName))
        {
            m_tags.Remove(tag.m_friendlyName);
        }
    }

    /// <summary>
    /// Does the same as Initialize but without the null guards, so it relies on the constructor
    /// having created both collections.
    /// </summary>
    public void ClearTags()
    {
        m_tags.Clear();
        m_linkupFailures.Clear();
    }

    /// <summary>
    /// On a miss it returns null and queues a request unless an identical sender, object and name
    /// request is already queued, so two misses for the same triple queue one request.
    /// </summary>
    public TaggedObject GetTag(ObjectSelectionHandle tagLinker, IModelIDOwner unlinkedObject, string val_)
    {
        if (m_tags.ContainsKey(val_))
        {
            return m_tags[val_];
        }

        LinkupFailure failure;

        failure = new LinkupFailure();
        failure.sender = tagLinker;
        failure.tagValue = val_;
        failure.unlinkedObject = unlinkedObject;

        if (!IsLinkupFailureRegistered(failure))
        {
            m_linkupFailures.Add(failure);
        }

        return null;
    }

    /// <summary>
    /// Scans every entry; StartsWith(string) compares culture-sensitively, and an empty prefix
    /// returns every tag.
    /// </summary>
    public List<TaggedObject> GetTagsFromPrefix(string val_)
    {
        List<TaggedObject> list = new List<TaggedObject>();

        foreach (KeyValuePair<string, TaggedObject> kvp in m_tags)
        {
            if (kvp.Key.StartsWith(val_))
            {
                list.Add(kvp.Value);
            }
        }

        return list;
    }

    private void ResolveLinkupFailures(TaggedObject tag)
    {
        // Walks backward, so RemoveAt does not shift an entry that has not been checked yet into
        // the current index.
        for (int i = m_linkupFailures.Count - 1; i >= 0; i--)
        {
            if (tag.m_friendlyName.Equals(m_linkupFailures[i].tagValue))
            {
                m_linkupFailures[i].sender.LinkUpTaggedObject(m_linkupFailures[i].unlinkedObject, tag.gameObject);
                m_linkupFailures.RemoveAt(i);
            }
        }
    }

    private bool IsLinkupFailureRegistered(LinkupFailure failure)
    {
        // check to see if we already have this failure registered...
        for (int i = 0; i < m_linkupFailures.Count; i++)
        {
            if (m_linkupFailures[i].unlinkedObject == failure.unlinkedObject)
            {
                if (m_linkupFailures[i].sender == failure.sender)
                {
                    // The string == operator compares the names by value.
                    if (m_linkupFailures[i].tagValue == failure.tagValue)
                    {
                        return true;
                    }
                }
            }
        }

        return false;
    }

    #region helpers
    /// <summary>
    /// A struct, so each list element is a value copy of the three references.
    /// </summary>
    private struct LinkupFailure
    {
        public ObjectSelectionHandle sender;
        public IModelIDOwner unlinkedObject;
        public string tagValue;
    }
    #endregion
}
