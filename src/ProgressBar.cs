using UnityEngine;

/// <summary>
/// A bar sprite stretched along x to the share given (0 to 1).
/// </summary>
public class ProgressBar : MonoBehaviour
{
    public SimpleSprite Image_Bar;

    private float   m_value;

    public void SetValue(float _value)
    {
        this.m_value    = _value;
        this.Image_Bar.transform.localScale = new Vector3(_value, 1f, 1f);
    }

    public float GetValue()
    {
        return this.m_value;
    }
}
