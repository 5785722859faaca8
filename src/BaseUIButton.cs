using UnityEngine;

/// <summary>
/// A tappable sprite. A tap while enabled and shown turns its radio button on, when it has one, and
/// dispatches "selected" with the button as target.
/// </summary>
[RequireComponent(typeof(SimpleSprite))]
public class BaseUIButton : BaseUIObject
{
    public LabelImage   Image_Label;

    public float GetWidth()
    {
        return this.GetComponent<SimpleSprite>().width;
    }

    public float GetHeight()
    {
        return this.GetComponent<SimpleSprite>().height;
    }

    private void OnMouseUpAsButton()
    {
        if (this.m_isEnable && this.m_isVisible)
        {
            UIRadioBtn radio    = this.GetComponent<UIRadioBtn>();
            if (radio != null)
            {
                radio.Value     = true;
            }
            this.DispatchEvent( new BaseEvent("selected", this.gameObject) );
        }
    }
}
