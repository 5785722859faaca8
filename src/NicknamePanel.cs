/*
 * Shows a warning string picked by nickname warning type, hidden until a bring-in ends with text
 * set and hidden again when dismissal starts.
 */
using UnityEngine;

/// <summary>
/// Asks for a nickname; SetValidate sets the warning shown for the last one tried.
/// </summary>
public class NicknamePanel : BasePanel
{
    // NickNameWarningType 순서대로 235 ~ 237
    private const int   WARNING_STRING_ID   = 234;

    public GUITextDelegator GUIText_Warning;

    public void SetValidate(GOSRun.NickNameWarningType _type)
    {
        string warning  = string.Empty;
        if (_type != GOSRun.NickNameWarningType.None)
        {
            // The type's value is added to 234, so a type of value 1 reads string 235.
            warning     = DBManager.Instance.GetStringData(NicknamePanel.WARNING_STRING_ID + (int)_type);
        }
        this.GUIText_Warning.SetText(warning);
    }

    protected override void initialize()
    {
        base.initialize();
        this.GUIText_Warning.SetVisible(false);
    }

    protected override void bringInEnded()
    {
        // Text set by SetValidate while the panel is up changes visibility only at the next
        // bring-in.
        this.GUIText_Warning.SetVisible(this.GUIText_Warning.GetText() != string.Empty);
        base.bringInEnded();
    }

    protected override void dismissStart()
    {
        this.GUIText_Warning.SetVisible(false);
        base.dismissStart();
    }
}
