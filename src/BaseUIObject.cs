/// <summary>
/// A UI element that can be enabled (takes input) and shown.
/// </summary>
public class BaseUIObject : DispatcherObject
{
    protected bool  m_isEnable  = true;
    protected bool  m_isVisible = true;

    public virtual void SetEnable(bool _value)
    {
        this.m_isEnable = _value;
    }

    public virtual void SetVisible(bool _value)
    {
        this.m_isVisible    = _value;
        this.gameObject.SetActive(_value);
    }

    public bool IsEnable()
    {
        return this.m_isEnable;
    }

    public bool IsVisible()
    {
        return this.m_isVisible;
    }
}
