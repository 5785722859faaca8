/*
 * A two-button popup: SetMessage fills the texts and stores the flags, bringInEnded shows the
 * parts and listens to both buttons, and a press dispatches "confirm" or "cancel" and calls
 * Dismiss, whose dismissStart stops listening and hides the parts again.
 */
using UnityEngine;

/// <summary>
/// A message with Confirm and Cancel, which dispatch "confirm" and "cancel" and dismiss the popup.
/// </summary>
public class MessagePopupPanel : BasePanel
{
    public BaseUIButton     Button_Confirm;
    public BaseUIButton     Button_Cancel;
    public GUITextDelegator GUIText_Title;
    public GUITextDelegator GUIText_Message;

    private bool    m_isOnlyConfirm;
    private bool    m_isUseCloseButton;

    /// <summary>
    /// _isOnlyConfirm hides Cancel, _isUseCloseButton shows the Close button. Applied on the next
    /// bring-in.
    /// </summary>
    public void SetMessage(string _message, string _title, bool _isOnlyConfirm, bool _isUseCloseButton)
    {
        this.GUIText_Message.SetText(_message);
        this.GUIText_Title.SetText(_title);
        this.m_isOnlyConfirm    = _isOnlyConfirm;
        this.m_isUseCloseButton = _isUseCloseButton;
    }

    protected override void initialize()
    {
        base.initialize();
        // Hides the texts and buttons from the start, so nothing shows until the first bring-in
        // ends.
        this.disableUIs();
    }

    protected override void bringInEnded()
    {
        this.GUIText_Title.SetVisible(true);
        this.GUIText_Message.SetVisible(true);
        this.Button_Confirm.SetVisible(true);
        this.Button_Cancel.SetVisible(this.m_isOnlyConfirm == false);
        // Button_Close belongs to BasePanel; disableUIs never hides it, so it keeps this
        // visibility after dismissal.
        this.Button_Close.SetVisible(this.m_isUseCloseButton);

        this.Button_Confirm.AddEventListener("selected", this.onSelectedButtons);
        this.Button_Cancel.AddEventListener("selected", this.onSelectedButtons);
        base.bringInEnded();
    }

    protected override void dismissStart()
    {
        // Listeners are removed first, so presses after dismissal starts are not handled; they are
        // added again on the next bring-in.
        this.Button_Confirm.RemoveEventListener("selected", this.onSelectedButtons);
        this.Button_Cancel.RemoveEventListener("selected", this.onSelectedButtons);
        this.disableUIs();
        base.dismissStart();
    }

    private void disableUIs()
    {
        this.GUIText_Title.SetVisible(false);
        this.GUIText_Message.SetVisible(false);
        this.Button_Confirm.SetVisible(false);
        this.Button_Cancel.SetVisible(false);
    }

    private void onSelectedButtons(BaseEvent _event)
    {
        // Any sender other than Confirm's game object counts as "cancel"; the event goes out
        // before the dismissal starts.
        this.DispatchEvent( new BaseEvent(_event.GetTarget() == this.Button_Confirm.gameObject ? "confirm" : "cancel", this.gameObject) );
        this.Dismiss();
    }
}
