/*
 * Keeps one combined delegate per event name: registering adds a callback to it, removing takes
 * one copy out, and firing calls it with the string. Removing the last callback leaves the name
 * mapped to null, which firing skips.
 */
using System.Collections.Generic;

/// <summary>
/// Named string events: FireCallbacks hands its argument to every callback registered under the
/// event's name.
/// </summary>
public class EventManager
{
    public delegate void EventCallback(string eventInfo);

    private readonly Dictionary<string, EventCallback> m_callbacks = new Dictionary<string, EventCallback>();

    public void RegisterCallback(string eventName, EventCallback callback)
    {
        EventCallback callbacks;
        m_callbacks.TryGetValue(eventName, out callbacks);
        // A new name leaves callbacks null, and null plus a callback is that callback alone;
        // registering one callback twice makes it run twice per fire.
        m_callbacks[eventName] = callbacks + callback;
    }

    public void RemoveCallback(string eventName, EventCallback callback)
    {
        EventCallback callbacks;
        if (m_callbacks.TryGetValue(eventName, out callbacks))
        {
            m_callbacks[eventName] = callbacks - callback;
        }
    }

    public void FireCallbacks(string eventName, string eventInfo)
    {
        EventCallback callbacks;
        if (m_callbacks.TryGetValue(eventName, out callbacks) && callbacks != null)
        {
            callbacks(eventInfo);
        }
    }
}
