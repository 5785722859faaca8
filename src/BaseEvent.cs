/*
 * Events that DispatcherObject hands to its listeners. Each carries a type string, which selects
 * the listeners, and the GameObject it concerns, both fixed at construction. Subclasses add a tile
 * type or a shortage name.
 */
using UnityEngine;

/// <summary>
/// What DispatcherObject hands its listeners: the event type and the object it concerns.
/// </summary>
public class BaseEvent
{
    private string      m_type;
    private GameObject  m_target;

    public BaseEvent(string _type, GameObject _target)
    {
        this.m_type     = _type;
        this.m_target   = _target;
    }

    public string GetEventType()
    {
        return this.m_type;
    }

    public GameObject GetTarget()
    {
        return this.m_target;
    }
}

/// <summary>
/// Tile type fixed at construction and read back by listeners through GetTileType.
/// </summary>
public class TutorialEvent : BaseEvent
{
    private GOSRun.TileType m_tileType;

    public TutorialEvent(string _type, GameObject _target, GOSRun.TileType _tileType) : base(_type, _target)
    {
        this.m_tileType = _tileType;
    }

    public GOSRun.TileType GetTileType()
    {
        return this.m_tileType;
    }
}

/// <summary>
/// Adds nothing to BaseEvent; listeners can tell it apart by its class.
/// </summary>
public class RuneEvent : BaseEvent
{
    public RuneEvent(string _type, GameObject _target) : base(_type, _target)
    {
    }
}

public class ShortageEvent : BaseEvent
{
    private string  m_shortage;     // 무엇이 부족한지 ("rune" 등)

    public ShortageEvent(string _type, string _shortage, GameObject _target) : base(_type, _target)
    {
        this.m_shortage = _shortage;
    }

    public string GetShortage()
    {
        return this.m_shortage;
    }
}
