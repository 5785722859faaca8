using UnityEngine;

/// <summary>
/// The icon of an item, a cloth or a rune.
/// </summary>
[RequireComponent(typeof(SimpleSprite))]
public class BaseItemImage : MonoBehaviour
{
    protected int   m_itemID;

    public void SetItemID(int _itemID)
    {
        this.m_itemID   = _itemID;
    }

    public void SetSize(float _width, float _height)
    {
        this.GetComponent<SimpleSprite>().SetSize(_width, _height);
    }
}
