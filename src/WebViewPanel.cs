/*
 * Shows a web page inside a framed panel sized to the screen. initialize sets up the native web
 * view with a 10% margin on each side, and SetURL stores the address. bringInEnded lays out the
 * frame, loads that address and shows the view, and dismissStart loads a blank page and hides the
 * view. The frame is built from nine sprites (four corners, four edges and a back), and they are
 * repositioned from the current screen size each time the panel appears.
 */
using UnityEngine;

public class WebViewPanel : BasePanel
{
    public SimpleSprite Image_Panel_LeftTop;
    public SimpleSprite Image_Panel_LeftMiddle;
    public SimpleSprite Image_Panel_LeftBottom;
    public SimpleSprite Image_Panel_CenterTop;
    public SimpleSprite Image_Panel_Back;
    public SimpleSprite Image_Panel_CenterBottom;
    public SimpleSprite Image_Panel_RightTop;
    public SimpleSprite Image_Panel_RightMiddle;
    public SimpleSprite Image_Panel_RightBottom;

    public WebViewObject    WebViewObj;

    private string  m_url;




    private void OnDrawGizmos()
    {
        // Draws an editor outline: a yellow rectangle inset by 5% of the screen on each side at z
        // = -100, so at 1280×720 its corners are at (±576, ±324).
        int width   = Mathf.FloorToInt(Screen.width * 0.05f);
        int height  = Mathf.FloorToInt(Screen.height * 0.05f);

        Vector2 half    = new Vector2(Screen.width * 0.5f - width,
                                      Screen.height * 0.5f - height);

        Gizmos.color    = Color.yellow;
        Gizmos.DrawLine(new Vector3( half.x,  half.y, -100),
                        new Vector3( half.x, -half.y, -100));
        Gizmos.DrawLine(new Vector3(-half.x, -half.y, -100),
                        new Vector3( half.x, -half.y, -100));
        Gizmos.DrawLine(new Vector3(-half.x,  half.y, -100),
                        new Vector3(-half.x, -half.y, -100));
        Gizmos.DrawLine(new Vector3(-half.x,  half.y, -100),
                        new Vector3( half.x,  half.y, -100));
    }

    public void SetURL(string _url)
    {
        this.m_url  = _url;
    }


    protected override void initialize()
    {
        base.initialize ();

        // Margins are 10% of the screen, floored, so at 1280×720 the view is inset 128 pixels left
        // and right and 72 pixels top and bottom.
        int width   = Mathf.FloorToInt(Screen.width * 0.1f);
        int height  = Mathf.FloorToInt(Screen.height * 0.1f);

        this.WebViewObj.Init(this.onInitialize);
        this.WebViewObj.SetMargins(width, height, width, height);

        this.m_url  = string.Empty;

        this.disableUIs();
    }
    protected override void bringInEnded()
    {
        base.bringInEnded ();
        this.updatePanel();

        this.WebViewObj.LoadURL(this.m_url);
        this.WebViewObj.SetVisibility(true);
    }
    protected override void dismissStart()
    {
        // Replaces the current page with a blank one, so the last page does not stay loaded while
        // the panel is hidden.
        this.WebViewObj.LoadURL("about:blank");
        this.disableUIs();
        base.dismissStart ();
    }
    

    public void disableUIs()
    {
        this.WebViewObj.SetVisibility(false);
    }

    private void updatePanel()
    {
        // At 1280×720 the frame spans 1216×684. The back is 4 smaller (1212×680), the top and
        // bottom edges are 60 shorter (1156 wide) and the side edges are 60 shorter (624 high),
        // and the edges keep their original thickness.
        float total_width   = Screen.width * 0.95f;
        float total_height  = Screen.height * 0.95f;
        this.Image_Panel_Back.SetSize(total_width - 4, total_height - 4);

        Vector2 center_size = new Vector2(this.Image_Panel_CenterTop.width, this.Image_Panel_CenterTop.height);
        this.Image_Panel_CenterTop.SetSize(total_width - 60, center_size.y);
        this.Image_Panel_CenterBottom.SetSize(total_width - 60, center_size.y);

        Vector2 middle_size = new Vector2(this.Image_Panel_LeftMiddle.width, this.Image_Panel_LeftMiddle.height);
        this.Image_Panel_LeftMiddle.SetSize(middle_size.x, total_height - 60);
        this.Image_Panel_RightMiddle.SetSize(middle_size.x, total_height - 60);


        Vector3 left_top        = this.Image_Panel_LeftTop.transform.localPosition;
        Vector3 left_middle     = this.Image_Panel_LeftMiddle.transform.localPosition;
        Vector3 left_bottom     = this.Image_Panel_LeftBottom.transform.localPosition;
        Vector3 center_top      = this.Image_Panel_CenterTop.transform.localPosition;
        Vector3 center_bottom   = this.Image_Panel_CenterBottom.transform.localPosition;
        Vector3 right_top       = this.Image_Panel_RightTop.transform.localPosition;
        Vector3 right_middle    = this.Image_Panel_RightMiddle.transform.localPosition;
        Vector3 right_bottom    = this.Image_Panel_RightBottom.transform.localPosition;

        center_top.x    = center_bottom.x   = 0;
        left_middle.y   = right_middle.y    = 0;
        // Corners and edges sit 12 pixels inside the frame's half-size, so at 1280×720 they land
        // at x = ±596 and y = ±330. The top and bottom edges stay centred horizontally, and the
        // side edges stay centred vertically.
        left_top.y      = center_top.y      = right_top.y       = total_height * 0.5f - 12;
        left_bottom.y   = center_bottom.y   = right_bottom.y    = (total_height * 0.5f - 12) * -1;
        left_top.x      = left_middle.x     = left_bottom.x     = (total_width * 0.5f - 12) * -1;
        right_top.x     = right_middle.x    = right_bottom.x    = total_width * 0.5f - 12;

        this.Image_Panel_LeftTop.transform.localPosition        = left_top;
        this.Image_Panel_LeftMiddle.transform.localPosition     = left_middle;
        this.Image_Panel_LeftBottom.transform.localPosition     = left_bottom;
        this.Image_Panel_CenterTop.transform.localPosition      = center_top;
        this.Image_Panel_CenterBottom.transform.localPosition   = center_bottom;
        this.Image_Panel_RightTop.transform.localPosition       = right_top;
        this.Image_Panel_RightMiddle.transform.localPosition    = right_middle;
        this.Image_Panel_RightBottom.transform.localPosition    = right_bottom;

        Vector3 button_close_pos    = this.Button_Close.transform.localPosition;
        // The close button goes to half of the screen size minus its own size, floored, so a 64×64
        // button at 1280×720 is placed at (608, 328).
        button_close_pos.x  = Mathf.FloorToInt( (Screen.width - this.Button_Close.GetWidth()) * 0.5f );
        button_close_pos.y  = Mathf.FloorToInt( (Screen.height - this.Button_Close.GetHeight()) * 0.5f );

        this.Button_Close.transform.localPosition   = button_close_pos;
    }

    private void onInitialize(string _msg)
    {
        // This callback is handed to the web view in Init, and it only logs the string it
        // receives.
        Debug.Log(string.Format("CallFromJS[{0}]", _msg));
    }
}
