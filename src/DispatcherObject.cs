using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A MonoBehaviour that others listen to by event type. A listener added twice is called twice, and
/// a listener may remove itself while it is called.
/// </summary>
public class DispatcherObject : MonoBehaviour
{
    private Dictionary<string, List<Action<BaseEvent>>> m_listeners = new Dictionary<string, List<Action<BaseEvent>>>();

    public virtual void Awake()
    {
    }

    public void AddEventListener(string _type, Action<BaseEvent> _listener)
    {
        if (this.m_listeners.ContainsKey(_type) == false)
        {
            this.m_listeners.Add(_type, new List<Action<BaseEvent>>());
        }
        this.m_listeners[_type].Add(_listener);
    }

    public void RemoveEventListener(string _type, Action<BaseEvent> _listener)
    {
        if (this.m_listeners.ContainsKey(_type))
        {
            this.m_listeners[_type].Remove(_listener);
        }
    }

    public void DispatchEvent(BaseEvent _event)
    {
        if (this.m_listeners.ContainsKey(_event.GetEventType()))
        {
            // 호출 중에 목록이 바뀌어도 되도록 복사본을 돈다
            foreach (Action<BaseEvent> listener in this.m_listeners[_event.GetEventType()].ToArray())
            {
                listener(_event);
            }
        }
    }
}
