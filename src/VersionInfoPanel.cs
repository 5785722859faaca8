/*
 * Lists three license links as buttons and opens the chosen address in a shared web-view panel.
 * While the web view is up, this panel's buttons, texts and close button are disabled. The web
 * view's "close" event restores them and removes its own listener, so that listener is attached
 * once per opening. The button listeners exist only between bringInEnded and dismissStart.
 */
using UnityEngine;

public class VersionInfoPanel : BasePanel
{
    private const string APACHE_LICENSE_URL = @"http://www.apache.org/dev/apply-license.html#new";
    private const string SOOMLA_LICENSE_URL = @"https://github.com/soomla/unity3d-store";
    private const string FONT_LICENSE_URL   = @"https://www.google.com/get/noto/";

    public BaseUIButton Button_Apache_License;
    public BaseUIButton Button_Soomla_License;
    public BaseUIButton Button_Font_License;

    public GUITextDelegator GUIText_Apache_License;
    public GUITextDelegator GUIText_Soomla_License;
    public GUITextDelegator GUIText_Font_License;

    public WebViewPanel     Panel_WebView;

    

    void Update()
    {
    }

    protected override void initialize()
    {
        base.initialize();
        this.disableUIs();

        // Looks up the web-view panel by its scene object name and replaces any inspector
        // assignment; if no object by that name exists, Find returns null and the GetComponent
        // call throws.
        this.Panel_WebView  = GameObject.Find("Panel_WebView").GetComponent<WebViewPanel>();

        this.GUIText_Apache_License.SetText("License");
        this.GUIText_Soomla_License.SetText("SOOMLA unity3d-store");
        this.GUIText_Font_License.SetText("Noto Sans CJK License");
    }

    protected override void bringInEnded()
    {
        base.bringInEnded();

        this.Button_Apache_License.AddEventListener("selected", this.onSelectedButtons);
        this.Button_Soomla_License.AddEventListener("selected", this.onSelectedButtons);
        this.Button_Font_License.AddEventListener("selected", this.onSelectedButtons);
        this.enableUIs();
    }
    protected override void dismissStart()
    {
        this.Button_Apache_License.RemoveEventListener("selected", this.onSelectedButtons);
        this.Button_Soomla_License.RemoveEventListener("selected", this.onSelectedButtons);
        this.Button_Font_License.RemoveEventListener("selected", this.onSelectedButtons);
        this.disableUIs();
        base.dismissStart();
    }


    private void disableUIs()
    {
        this.Button_Apache_License.SetEnable(false);
        this.Button_Soomla_License.SetEnable(false);
        this.Button_Font_License.SetEnable(false);

        this.GUIText_Apache_License.SetVisible(false);
        this.GUIText_Soomla_License.SetVisible(false);
        this.GUIText_Font_License.SetVisible(false);
    }
    private void enableUIs()
    {
        this.Button_Apache_License.SetEnable(true);
        this.Button_Soomla_License.SetEnable(true);
        this.Button_Font_License.SetEnable(true);

        this.GUIText_Apache_License.SetVisible(true);
        this.GUIText_Soomla_License.SetVisible(true);
        this.GUIText_Font_License.SetVisible(true);
    }
    
    private void onSelectedButtons(BaseEvent _event)
    {
        GameObject target   = _event.GetTarget();
        // A target that matches none of the three buttons leaves the address empty, and the click
        // is ignored.
        string url          = string.Empty;

        if(target == this.Button_Apache_License.gameObject)
        {
            url    = VersionInfoPanel.APACHE_LICENSE_URL;
        }
        else if(target == this.Button_Soomla_License.gameObject)
        {
            url    = VersionInfoPanel.SOOMLA_LICENSE_URL;
        }
        else if(target == this.Button_Font_License.gameObject)
        {
            url    = VersionInfoPanel.FONT_LICENSE_URL;
        }

        if(url != string.Empty)
        {
            this.disableUIs();
            // Button_Close comes from the base panel and is disabled so it cannot be pressed while
            // the web view is shown.
            this.Button_Close.SetEnable(false);

            this.Panel_WebView.SetURL(url);
            // Subscribing just before BringIn ties this panel's restoration to the web view's next
            // "close" event.
            this.Panel_WebView.AddEventListener("close", this.onCloseWebViewPanel);
            this.Panel_WebView.BringIn();
        }
    }

    private void onCloseWebViewPanel(BaseEvent _event)
    {
        this.Button_Close.SetEnable(true);
        this.Panel_WebView.RemoveEventListener("close", this.onCloseWebViewPanel);
        this.enableUIs();
    }
}
