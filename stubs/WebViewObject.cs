// Stand-in for the native web-view plug-in (a browser drawn over the game, which cannot run here):
// it records and prints what it is told.
using System;
using UnityEngine;

public class WebViewObject : MonoBehaviour
{
    public string Url { get; private set; }
    public bool IsVisible { get; private set; }
    public Rect Margins { get; private set; }

    public void Init(Action<string> _callback)
    {
        Debug.Log("WebView Init");
    }

    public void SetMargins(int _left, int _top, int _right, int _bottom)
    {
        Margins = new Rect(_left, _top, _right, _bottom);
        Debug.Log(string.Format("WebView SetMargins {0} {1} {2} {3}", _left, _top, _right, _bottom));
    }

    public void LoadURL(string _url)
    {
        Url = _url;
        Debug.Log("WebView LoadURL " + _url);
    }

    public void SetVisibility(bool _visible)
    {
        IsVisible = _visible;
        Debug.Log("WebView SetVisibility " + _visible);
    }
}
