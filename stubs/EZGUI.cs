// Stand-in for the EZGUI sprite and GUI plug-in: sprites keep their size, pixel rectangle and colour,
// sprite texts their text, and radio buttons clear the others under the same parent.
using System.Collections.Generic;
using UnityEngine;

public interface IUIObject
{
}

public delegate void EZValueChangedDelegate(IUIObject _obj);

public class SimpleSprite : MonoBehaviour
{
    public float width;
    public float height;
    public Vector2 lowerLeftPixel;
    public Vector2 pixelDimensions;
    public Color Color = Color.white;

    public void SetSize(float _width, float _height)
    {
        width = _width;
        height = _height;
    }

    public void SetLowerLeftPixel(Vector2 _pixel)
    {
        lowerLeftPixel = _pixel;
    }

    public void SetPixelDimensions(Vector2 _dimensions)
    {
        pixelDimensions = _dimensions;
    }

    public void SetColor(Color _color)
    {
        Color = _color;
    }
}

public class SpriteText : MonoBehaviour
{
    public string Text { get; set; } = string.Empty;
}

public class UIRadioBtn : MonoBehaviour, IUIObject
{
    private readonly List<EZValueChangedDelegate> m_delegates = new List<EZValueChangedDelegate>();
    private bool m_value;

    /// <summary>Turning one on turns off the others under the same parent; each change calls the delegates.</summary>
    public bool Value
    {
        get { return m_value; }
        set
        {
            if (m_value == value)
            {
                return;
            }
            if (value && transform.parent != null)
            {
                foreach (UIRadioBtn other in transform.parent.GetComponentsInChildren<UIRadioBtn>())
                {
                    if (other != this && other.transform.parent == transform.parent)
                    {
                        other.Value = false;
                    }
                }
            }
            m_value = value;
            foreach (EZValueChangedDelegate changed in m_delegates.ToArray())
            {
                changed(this);
            }
        }
    }

    public void AddValueChangedDelegate(EZValueChangedDelegate _delegate)
    {
        m_delegates.Add(_delegate);
    }

    public void RemoveValueChangedDelegate(EZValueChangedDelegate _delegate)
    {
        m_delegates.Remove(_delegate);
    }
}
