/*
 * Shows a tutorial message with an optional Next button and re-dispatches the Next click as a
 * "selected" event from the panel itself. Owners therefore listen on the panel rather than on the
 * button.
 */
using UnityEngine;

public class TutorialMessagePanel : BasePanel
{
    public GUITextDelegator GUIText_Message;
    public BaseUIButton     Button_Next;

    private bool    m_useNextButton;

    public void SetMessage(string _message, bool _isUseNextButton = false)
    {
        this.m_useNextButton    = _isUseNextButton;
        this.GUIText_Message.SetText(_message);

        // While the panel is not enabled, only the flag is stored, and bringInEnded applies it
        // when the panel finishes appearing.
        if(this.m_isEnable)
        {
            this.Button_Next.SetVisible( this.m_useNextButton );
        }
    }

    protected override void initialize()
    {
        base.initialize();

        this.m_useNextButton    = false;
        this.disableUIs();
    }

    protected override void bringInEnded()
    {
        base.bringInEnded();

        this.Button_Next.AddEventListener("selected", this.onSelectedNext);
        this.GUIText_Message.SetVisible(true);
        this.Button_Next.SetVisible(this.m_useNextButton);
    }
    protected override void dismissStart()
    {
        this.Button_Next.RemoveEventListener("selected", this.onSelectedNext);
        this.disableUIs();
        base.dismissStart();
    }

    private void disableUIs()
    {
        this.GUIText_Message.SetVisible(false);
    }

    private void onSelectedNext(BaseEvent _event)
    {
        this.DispatchEvent( new BaseEvent("selected", this.gameObject) );
    }
}
