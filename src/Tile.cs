using UnityEngine;

/// <summary>
/// One tile of a cave wall. A door tile carries the door effect.
/// </summary>
public class Tile : MonoBehaviour
{
    private const string    DOOR_EFFECT_ID  = "25031";

    public GOSRun.TileType  Type;

    private BaseEffect  m_effect;

    public void UpdateTileEffect()
    {
        if (this.m_effect != null)
        {
            this.m_effect.RollBack();
            this.m_effect   = null;
        }

        if (this.Type == GOSRun.TileType.Door)
        {
            this.m_effect   = EffectManager.Instance.CreateEffect(Tile.DOOR_EFFECT_ID);
            this.m_effect.transform.parent  = this.transform;
            this.m_effect.transform.localPosition   = Vector3.zero;
        }
    }
}
