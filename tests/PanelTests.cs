/*
 * Checks the login and world-map panels through their public calls and simulated taps: which panel
 * is in, what texts and buttons they show, and which events they dispatch and in what order. A
 * panel counts as in when its x scale is 1, read by isIn after Scene.Run has let its transition
 * finish. The login tests share buildLoginPanels, which gives the manager an account panel whose
 * two pages are switched by a two-button radio group from TestScene.BuildTabPanel. The other tests
 * each build a single panel.
 */
using System.Collections.Generic;
using System.Linq;
using GOSRun;
using UnityEngine;
using Xunit;

public class PanelTests
{
    /// <summary>
    /// A panel caught mid-transition reads as out, so callers run the scene long enough first.
    /// </summary>
    private static bool isIn(BasePanel _panel)
    {
        return _panel.transform.localScale.x == 1f;
    }

    private static LoginPanelManager buildLoginPanels()
    {
        TestScene.Load("LoginScene");
        return Scene.Build<LoginPanelManager>("LoginPanelManager", 2, null, m => m.Panel_Account = TestScene.BuildTabPanel<AccountPanel>("Panel_Account", m.transform));
    }

    [Fact]
    public void LoginManagerOpensOnePanelAtATime()
    {
        LoginPanelManager manager = buildLoginPanels();
        List<BaseEvent> heard = TestScene.Listen(manager, "open", "close");

        // The blind panel is asked for while the nickname panel is open and does not come in, so
        // only one panel is tracked at a time.
        manager.OpenNickNamePanel(NickNameWarningType.Duplicated);
        manager.OpenBlindPanel();
        Scene.Run(0.5f);

        Assert.True(isIn(manager.Panel_Nickname) && manager.HasOpenedPanel());
        Assert.False(isIn(manager.Panel_Blind));
        // The Duplicated warning type shows string 237 from the data manager, and its text object
        // is active.
        Assert.Equal(DBManager.Instance.GetStringData(237), manager.Panel_Nickname.GUIText_Warning.GetText());
        Assert.True(TestScene.IsShown(manager.Panel_Nickname.GUIText_Warning));

        manager.ClosePanel();
        Scene.Run(0.5f);
        Assert.False(isIn(manager.Panel_Nickname) || manager.HasOpenedPanel());
        // Over the whole sequence, one open and one close were dispatched, in that order.
        Assert.Equal(new[] { "open", "close" }, heard.Select(e => e.GetEventType()));

        manager.OpenDiscardNetworkPanel();
        Scene.Run(0.5f);
        // Tapping the panel's own close button also clears the manager's opened panel.
        TestScene.Tap(manager.Panel_DiscardNetwork.Button_Close);
        Scene.Run(0.5f);
        Assert.False(manager.HasOpenedPanel());
    }

    [Fact]
    public void WarningOpensOverAnyPanelAndStaysTrackedWhenThatOneCloses()
    {
        LoginPanelManager manager = buildLoginPanels();
        manager.OpenDataLoadingPanel();

        // The warning comes in on top of the open loading panel instead of being held back like
        // the blind panel above.
        manager.OpenWarningPanel("Update");
        Scene.Run(0.5f);

        Assert.True(isIn(manager.Panel_DataLoading) && isIn(manager.Panel_Warning));
        // Dismissing the loading panel directly still leaves the warning counted as opened, so
        // ClosePanel afterwards closes the warning.
        manager.Panel_DataLoading.Dismiss();
        Scene.Run(0.5f);
        Assert.True(manager.HasOpenedPanel());
        manager.ClosePanel();
        Scene.Run(0.5f);
        Assert.False(isIn(manager.Panel_Warning) || manager.HasOpenedPanel());
    }

    [Fact]
    public void LoginManagerForwardsThePopupsEventsOncePerOpen()
    {
        LoginPanelManager manager = buildLoginPanels();
        List<BaseEvent> heard = TestScene.Listen(manager, "opened", "confirm", "cancel");

        // With the third argument true the cancel button is hidden; the second popup leaves it out
        // and its cancel is tapped.
        manager.OpenMessagePopupPanel("Retry?", "Network", true);
        Scene.Run(0.5f);
        Assert.False(manager.Panel_MessagePopup.Button_Cancel.IsVisible());
        Assert.Equal("Retry?", manager.Panel_MessagePopup.GUIText_Message.GetText());
        TestScene.Tap(manager.Panel_MessagePopup.Button_Confirm);
        // The second tap dispatches nothing, so the recorded sequence holds one confirm.
        TestScene.Tap(manager.Panel_MessagePopup.Button_Confirm);
        Scene.Run(0.5f);
        manager.OpenMessagePopupPanel("Quit?", "Title");
        Scene.Run(0.5f);
        TestScene.Tap(manager.Panel_MessagePopup.Button_Cancel);

        Assert.Equal(new[] { "opened", "confirm", "opened", "cancel" }, heard.Select(e => e.GetEventType()));
    }

    [Theory]
    [InlineData(true, 0)]
    [InlineData(false, 1)]
    public void AccountPanelOpensOnTheRegistrationOrTheLoginTab(bool _showRegistration, int _tab)
    {
        LoginPanelManager manager = buildLoginPanels();

        // true opens the registration page at index 0 and false the login page at index 1; a full
        // second lets both the panel and its page come in.
        manager.OpenAccountPanel(_showRegistration);
        Scene.Run(1f);

        Assert.True(isIn(manager.Panel_Account.TabPanelList[_tab]));
        Assert.False(isIn(manager.Panel_Account.TabPanelList[1 - _tab]));
    }

    [Fact]
    public void TabTapSwitchesThePageAndTheLabels()
    {
        TestScene.Load("WorldMapScene");
        TabPanel tabs = TestScene.BuildTabPanel<TabPanel>("TabPanel", null);
        tabs.BringIn();
        Scene.Run(1f);
        Assert.True(isIn(tabs.TabPanelList[0]));

        TestScene.Tap(tabs.RadioButtonList[1]);
        Scene.Run(1f);

        Assert.True(isIn(tabs.TabPanelList[1]));
        Assert.False(isIn(tabs.TabPanelList[0]));
        Assert.Equal(1, tabs.RadioButtonGroup.GetSelectedIndex());
        // The selected tab's label turns white and the other one's does not.
        Assert.Equal(Color.white, tabs.RadioButtonList[1].Image_Label.GetComponent<SimpleSprite>().Color);
        Assert.NotEqual(Color.white, tabs.RadioButtonList[0].Image_Label.GetComponent<SimpleSprite>().Color);
    }

    [Fact]
    public void TutorialMessageShowsItsTextAndPassesNextOn()
    {
        TestScene.Load("WorldMapScene");
        TutorialMessagePanel panel = Scene.Build<TutorialMessagePanel>("Panel_TutorialMessage");
        List<BaseEvent> heard = TestScene.Listen(panel, "selected");
        panel.SetMessage("Jump!", true);
        panel.BringIn();
        Scene.Run(0.5f);

        Assert.Equal("Jump!", panel.GUIText_Message.GetText());
        Assert.True(TestScene.IsShown(panel.GUIText_Message) && panel.Button_Next.IsVisible());
        TestScene.Tap(panel.Button_Next);
        // The tap dispatches selected with the panel itself as target.
        Assert.Equal(panel.gameObject, heard.Single().GetTarget());

        // Without the second argument the Next button is hidden.
        panel.SetMessage("Run!");
        Assert.False(panel.Button_Next.IsVisible());
    }

    [Fact]
    public void UnderConstructionShowsItsTextsUntilClosed()
    {
        TestScene.Load("WorldMapScene");
        UnderConstructionPanel panel = Scene.Build<UnderConstructionPanel>("Panel_UnderConstruction");
        List<BaseEvent> heard = TestScene.Listen(panel, "close");
        panel.SetText("Shop", "Coming soon");
        panel.BringIn();
        Scene.Run(0.5f);

        Assert.True(TestScene.IsShown(panel.GUIText_Title) && TestScene.IsShown(panel.GUIText_Message));
        Assert.Equal("Coming soon", panel.GUIText_Message.GetText());
        TestScene.Tap(panel.Button_ToClose);
        Scene.Run(0.5f);

        // The close tap dispatches close once and takes the texts off the screen with the panel.
        Assert.Single(heard);
        Assert.False(TestScene.IsShown(panel.GUIText_Title));
    }

    [Fact]
    public void LicenceOpensTheWebViewAndLocksTheListUntilItCloses()
    {
        TestScene.Load("WorldMapScene");
        VersionInfoPanel panel = Scene.Build<VersionInfoPanel>("Panel_VersionInfo");
        panel.BringIn();
        Scene.Run(0.5f);

        TestScene.Tap(panel.Button_Soomla_License);
        Scene.Run(0.5f);

        Assert.Equal("https://github.com/soomla/unity3d-store", panel.Panel_WebView.WebViewObj.Url);
        // While the web view is open, the list's other buttons and its close button are disabled;
        // the web view's own close button enables them again.
        Assert.False(panel.Button_Apache_License.IsEnable() || panel.Button_Close.IsEnable());
        TestScene.Tap(panel.Panel_WebView.Button_Close);
        Scene.Run(0.5f);
        Assert.True(panel.Button_Apache_License.IsEnable() && panel.Button_Close.IsEnable());
        Assert.True(TestScene.IsShown(panel.GUIText_Font_License));
    }

    [Fact]
    public void WarningShowsTheAddedMessageThenOpensTheStoreAndQuits()
    {
        TestScene.Load("LoginScene");
        WarningPanel panel = Scene.Build<WarningPanel>("Panel_Warning");
        panel.SetAddedMessage("v2");
        panel.BringIn();
        Scene.Run(0.5f);

        Assert.Equal("v2\n" + DBManager.Instance.GetStringData(151), panel.GUIText_Message.GetText());
        // The store page opens at once on the tap, but the application quits only after the panel
        // has been run out.
        TestScene.Tap(panel.Button_Confirm);
        Assert.Equal("https://game.example/dizzyrun", Application.LastOpenedURL);
        Assert.False(Application.IsQuit);
        Scene.Run(0.5f);
        Assert.True(Application.IsQuit);
    }

    [Fact]
    public void WebViewIsLaidOutOnTheScreenAndClearedOnDismiss()
    {
        TestScene.Load("WorldMapScene");
        WebViewPanel panel = Scene.Build<WebViewPanel>("Panel_WebView", 1, null, p => p.Button_Close = Scene.Build<BaseUIButton>("Button_Close", 1, p.transform, b => b.GetComponent<SimpleSprite>().SetSize(40f, 40f)));
        // At 1280 by 720 the margins are a tenth of each side: 128 and 72.
        Assert.Equal(new Rect(128, 72, 128, 72), panel.WebViewObj.Margins);

        panel.SetURL("https://game.example/notice");
        panel.BringIn();
        Scene.Run(0.5f);

        Assert.Equal(("https://game.example/notice", true), (panel.WebViewObj.Url, panel.WebViewObj.IsVisible));
        Assert.Equal(1212f, panel.Image_Panel_Back.width);
        Assert.Equal(new Vector3(-596f, 330f, 0f), panel.Image_Panel_LeftTop.transform.localPosition);
        // For the 40 by 40 button this is 640 − 20 and 360 − 20, half the screen less half the
        // button on each axis.
        Assert.Equal(new Vector3(620f, 340f, 0f), panel.Button_Close.transform.localPosition);
        panel.Dismiss();
        // Dismiss blanks the page and hides the view.
        Assert.Equal(("about:blank", false), (panel.WebViewObj.Url, panel.WebViewObj.IsVisible));
    }
}
