/*
 * Shows a title and a message with a close button that dismisses the panel. The button's listener
 * lives from bringInStart to dismissStart. The texts and button are shown and enabled only once
 * the bring-in ends, and they are hidden again at dismiss start and on initialize.
 */
using UnityEngine;

public class UnderConstructionPanel : BasePanel
{
    public BaseUIButton     Button_ToClose;
    public GUITextDelegator GUIText_Title;
    public GUITextDelegator GUIText_Message;
    public GUITextDelegator GUIText_ToClose;

    public void SetText(string _title, string _message, string _toClose = "닫기")
    {
        // Text can be set at any time, but it becomes visible only in bringInEnded.
        this.GUIText_Title.SetText(_title);
        this.GUIText_Message.SetText(_message);
    }

    protected override void initialize()
    {
        base.initialize();
        this.disableBaseUIs();
    }
    protected override void bringInStart()
    {
        this.Button_ToClose.AddEventListener("selected", this.onSelectedToClose);
        base.bringInStart();
    }
    protected override void bringInEnded()
    {
        this.GUIText_Title.SetVisible(true);
        this.GUIText_Message.SetVisible(true);
        this.Button_ToClose.SetEnable(true);
        base.bringInEnded();
    }
    protected override void dismissStart()
    {
        this.Button_ToClose.RemoveEventListener("selected", this.onSelectedToClose);
        this.disableBaseUIs();
        base.dismissStart();
    }
    
    private void disableBaseUIs()
    {
        this.GUIText_Title.SetVisible(false);
        this.GUIText_Message.SetVisible(false);
        this.GUIText_ToClose.SetVisible(false);
        this.Button_ToClose.SetEnable(false);
    }
    

    private void onSelectedToClose(BaseEvent _event)
    {
        this.Dismiss();
    }
}
