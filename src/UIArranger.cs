/*
 * A static-only helper that moves an object sideways by half of the screen width beyond 800
 * pixels.
 */
using UnityEngine;

public class UIArranger
{
    public UIArranger()
    {
        throw new UnityException("Static");
    }

    private static float    STANDARD_WIDTH  = 800;

    public static void ArrangeHorizontalUI(GameObject _obj, bool _isToLeft = false)
    {
        float width     = Screen.width;

        if(width > UIArranger.STANDARD_WIDTH)
        {
            // At 1280 pixels, 640 − 400 = 240, so x moves 240 to the right, or to the left when
            // _isToLeft is set; widths of 800 or less change nothing.
            float changed_value    = Mathf.Abs(width * -0.5f) - Mathf.Abs(UIArranger.STANDARD_WIDTH * -0.5f);
            Vector3 pos            = _obj.transform.localPosition;

            if(_isToLeft)
            {
                pos.x       -= changed_value;
            }
            else
            {
                pos.x       += changed_value;
            }

            _obj.transform.localPosition   = pos;
        }
    }
}
