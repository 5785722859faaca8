/*
 * Shows a warning text, optionally prefixed by a line the caller supplies, and then ends the
 * application. Confirming dismisses the panel and opens a web page, and when the dismissal
 * finishes Application.Quit is called.
 */
using UnityEngine;

public class WarningPanel : BasePanel
{
    public BaseUIButton     Button_Confirm;
    public GUITextDelegator GUIText_Message;

    private string  m_message;

    public void SetAddedMessage(string _message)
    {
        this.m_message  = _message;
    }

    protected override void initialize ()
    {
        base.initialize ();
        this.m_message  = string.Empty;
        this.disableUIs();
    }

    protected override void bringInEnded()
    {
        // The base text comes from the string table, and an added message goes on its own line
        // above it, so "X" yields "X", a newline, then that text.
        string warning  = DBManager.Instance.GetStringData(151);
        if(this.m_message != string.Empty)
        {
            warning     = this.m_message + "\n" + warning;
        }
        this.GUIText_Message.SetText( warning );
        this.GUIText_Message.SetVisible(true);

        this.Button_Confirm.AddEventListener("selected", this.onSelectConfirm);
        this.Button_Confirm.SetEnable(true);

        base.bringInEnded ();
    }
    protected override void dismissStart()
    {
        this.Button_Confirm.RemoveEventListener("selected", this.onSelectConfirm);
        this.disableUIs();
        base.dismissStart();
    }
    protected override void dismissEnded()
    {
        base.dismissEnded();

        Application.Quit();
    }

    private void disableUIs()
    {
        this.GUIText_Message.SetVisible(false);
        this.Button_Confirm.SetEnable(false);
        // Clearing the message here means an added message applies to one showing only and must be
        // set again before the next one.
        this.m_message  = string.Empty;
    }



    
    private void onSelectConfirm(BaseEvent _event)
    {
        this.Button_Confirm.SetEnable(false);
        this.Dismiss();

        Application.OpenURL("https://game.example/dizzyrun");
    }
}
