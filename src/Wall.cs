using System.Linq;
using GOSRun;
using UnityEngine;

/// <summary>
/// One side of the cave: a row of tiles along its local x axis, one unit apart.
/// </summary>
public class Wall : DispatcherObject
{
    public Tile[]   TileList;

    private int     m_rowCount;
    private bool    m_isShow;

    /// <summary>
    /// A wall stays hidden until the cave initializes it.
    /// </summary>
    public override void Awake()
    {
        base.Awake();
        this.HideWall();
    }

    public bool IsShow()
    {
        return this.m_isShow;
    }

    /// <summary>
    /// Shows the wall with that many normal tiles (at most TileList.Length) and dispatches
    /// "initialize".
    /// </summary>
    public void InitializeWall(int _rowCount)
    {
        this.m_rowCount = Mathf.Min(_rowCount, this.TileList.Length);
        this.m_isShow   = true;
        this.gameObject.SetActive(true);

        for (int i = 0; i < this.TileList.Length; ++i)
        {
            Tile tile   = this.TileList[i];
            tile.gameObject.SetActive(i < this.m_rowCount);
            tile.Type   = TileType.Normal;
            tile.transform.localPosition    = new Vector3(i - (this.m_rowCount - 1) * 0.5f, 0f, 0f);
        }

        this.DispatchEvent( new BaseEvent("initialize", this.gameObject) );
    }

    public void HideWall()
    {
        this.m_isShow   = false;
        this.gameObject.SetActive(false);
    }

    public void EffectOn()
    {
        for (int i = 0; i < this.m_rowCount; ++i)
        {
            this.TileList[i].UpdateTileEffect();
        }
    }

    /// <summary>
    /// Sets the tiles' types from the data; _isClear first takes away the effects shown before.
    /// </summary>
    public void CompositionWall(TileType[] _data, bool _isClear)
    {
        if (_isClear)
        {
            foreach (BaseEffect effect in this.GetComponentsInChildren<BaseEffect>())
            {
                effect.RollBack();
            }
        }

        for (int i = 0; i < this.m_rowCount && i < _data.Length; ++i)
        {
            this.TileList[i].Type   = _data[i];
        }
    }

    public TileType[] GetWallData()
    {
        return this.TileList.Take(this.m_rowCount).Select(tile => tile.Type).ToArray();
    }

    public int GetHoleCount()
    {
        return this.GetWallData().Count(type => type == TileType.Hole);
    }
}
