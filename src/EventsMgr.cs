/*
 * Keeps one multicast delegate per event name. Attaching combines a callback into it, detaching
 * removes it, and dispatching invokes the whole chain with the given data.
 */
using System;
using System.Collections.Generic;

namespace Engine
{
    /// <summary>
    /// Named events: a dispatch calls every listener attached to that name.
    /// </summary>
    public class EventsMgr : Util.Singleton<EventsMgr>
    {
        private Dictionary<string, Action<object>> m_events = new Dictionary<string, Action<object>>();

        public void AttachEvent(string eventName, Action<object> callback)
        {
            Action<object> listeners;
            m_events.TryGetValue(eventName, out listeners);
            // On a first attach, TryGetValue leaves listeners null, and null + callback is just
            // callback, so no separate insert is needed. Attaching the same callback twice makes
            // it run twice.
            m_events[eventName] = listeners + callback;
        }

        public void DetachEvent(string eventName, Action<object> callback)
        {
            Action<object> listeners;
            if (m_events.TryGetValue(eventName, out listeners))
            {
                m_events[eventName] = listeners - callback;
            }
        }

        public void DispatchEvent(string eventName, object data)
        {
            Action<object> listeners;
            // Detaching the last listener leaves the name mapped to null, hence this check.
            if (m_events.TryGetValue(eventName, out listeners) && listeners != null)
            {
                listeners(data);
            }
        }
    }
}
