/*
 * Lays out a ring of Wall objects as a regular polygon, fills them with tile data and reads their
 * data back. m_wallCount, set by InitializeCave, decides which walls the later loops touch, so
 * initialization comes first, though CompositionCave rebuilds the ring when the data's wall count
 * differs. HideCeiling records which wall ShowCeiling later restores. Door effects on inactive
 * walls are removed later, once those walls raise "initialize".
 */
using System.Collections.Generic;
using System.Linq;
using GOSRun;
using UnityEngine;

public class Cave : DispatcherObject
{
    public Wall[] WallList;

    private int m_wallCount = 0;
    private int m_ceilingIndex = 0;

    // Cache
    private Transform m_transform;


    public Cave()
    {
    }

    public override void Awake()
    {
        base.Awake();

        m_transform = gameObject.transform;
    }

    /// <summary>
    /// Requests above WallList.Length are clamped to it, and anything else below 4 is raised to 4.
    /// With 8 walls, 10 becomes 8 and 2 becomes 4.
    /// </summary>
    public void InitializeCave(int _wallCount, int _rowCount)
    {
        m_wallCount = _wallCount;

        if (m_wallCount > WallList.Length)
        {
            m_wallCount = WallList.Length;
        }
        else if (m_wallCount < 4)
        {
            m_wallCount = 4;
        }

        for (int i = 0; i < WallList.Length; ++i)
        {
            if (i < m_wallCount)
            {
                Wall wall = WallList[i];

                wall.InitializeWall(_rowCount);

                // sumAngle is the interior angle of the n-gon, and rowCount/2 * tan(sumAngle/2) is
                // the distance from the centre to each wall. For 4 walls and 6 rows: sumAngle 90,
                // tan 45 = 1, distance 3, so wall 0 sits at (0,-3) and wall 1, rotated 90, at
                // (3,0).
                float angle = 360f / m_wallCount * i;   // Rotation
                float sumAngle = 180 - 360f / m_wallCount;  // Position
        
                wall.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, angle));

                Vector3 pos = wall.transform.localPosition;

                pos.x = (Mathf.Sin(angle.Deg2Rad() ) * (_rowCount / 2f * Mathf.Tan((sumAngle / 2f).Deg2Rad() ) ) );
                pos.y = (-1f * Mathf.Cos(angle.Deg2Rad() ) * (_rowCount / 2f * Mathf.Tan((sumAngle / 2f).Deg2Rad() ) ) );

                wall.transform.localPosition = pos;
            }
            else if (WallList[i].IsShow() == true)
            {
                // Walls past the count are hidden only if they are currently showing.
                WallList[i].HideWall();
            }
        }
    }

    public void EffectOn()
    {
        for (int i = 0; i < m_wallCount; ++i)
        {
            WallList[i].EffectOn();
        }
    }

    public void CompositionCave(List<TileType[]> _data, bool _isClear = false)
    {
        if (m_wallCount != _data.Count)
        {
            Debug.Log(">>>>> Error >>>>> " + m_wallCount + " / " + _data.Count);

            // Rebuilds the ring to match the data, taking the row count from the first entry, so
            // _data must not be empty. If it holds more entries than WallList, the extra entries
            // are ignored; if fewer than 4, the walls beyond them stay normal.
            InitializeCave(_data.Count, _data[0].Length);
        }

        for (int i = 0; i < m_wallCount && i < _data.Count; ++i)
        {
            WallList[i].CompositionWall(_data[i], _isClear);
        }

        _data = null;
    }

    public void RemoveDoorEffects()
    {
        // Covers every wall in WallList, not just the first m_wallCount.
        foreach (Wall wall in WallList)
        {
            removeDoorEffectByWall(wall);
        }
    }

    private void removeDoorEffectByWall(Wall _wall)
    {
        // An inactive wall's child effects are handled later: onInitializeWall retries once the
        // wall raises "initialize".
        if (_wall.gameObject.activeInHierarchy == false)
        {
            _wall.AddEventListener("initialize", onInitializeWall);
            return;
        }

        List<BaseEffect> effects = _wall.GetComponentsInChildren<BaseEffect>().ToList<BaseEffect>();

        if (effects.Count > 0)
        {
            while (effects.Count > 0)
            {
                // Each effect is taken out of the list before RollBack, so the loop ends even if
                // RollBack affects the wall's children.
                BaseEffect effect = effects[0];

                effects.Remove(effect);
                effect.RollBack();
            }
        }

        effects = null;
    }


    /// <summary>
    /// Returns one array per wall in use, in WallList order, so the result can be passed back to
    /// CompositionCave.
    /// </summary>
    public List<TileType[]> GetCaveData()
    {
        List<TileType[]> list = new List<TileType[]>();

        for (int i = 0; i < m_wallCount; ++i)
        {
            list.Add(WallList[i].GetWallData() );
        }

        return list;
    }

    public List<int> GetHoleCountList()
    {
        List<int> list = new List<int>();

        for (int i = 0; i < m_wallCount; ++i)
        {
            list.Add(WallList[i].GetHoleCount() );
        }

        return list;
    }

    public Transform GetTransform()
    {
        return m_transform;
    }

    public void ShowCeiling()
    {
        ShowCeilingByIndex(m_ceilingIndex);
    }

    public void ShowCeilingByIndex(int _index)
    {
        WallList[_index].gameObject.SetActive(true);

        foreach (Tile t in WallList[_index].TileList)
        {
            t.UpdateTileEffect();
        }
    }

    public void HideCeiling(int _index)
    {
        // The index is stored even when the wall is already hidden, and ShowCeiling restores it
        // later. It starts at 0.
        m_ceilingIndex = _index;

        if (WallList[m_ceilingIndex].gameObject.activeInHierarchy == true)
        {
            WallList[m_ceilingIndex].gameObject.SetActive(false);
        }
    }
    
    private void onInitializeWall(BaseEvent _event)
    {
        Wall wall = _event.GetTarget().GetComponent<Wall>();

        // The listener is removed before retrying so each deferred removal runs once.
        wall.RemoveEventListener("initialize", onInitializeWall);

        removeDoorEffectByWall(wall);
    }
}
