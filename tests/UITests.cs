/*
 * Checks shared UI pieces: the exclamation mark's grow-and-hop animation, where GUITextDelegator
 * places its text object in each level, the horizontal shift for wide screens, group enabling and
 * hiding, and radio-button selection. Levels load at 1280 by 720 through TestScene.Load unless a
 * test sets another resolution, and Scene.Step or Scene.Run advances time before state is read.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class UITests
{
    [Fact]
    public void ExclamationGrowsHopsTwiceAndRemovesItself()
    {
        TestScene.Load("WorldMapScene");
        Exclamation mark = Scene.Build<Exclamation>("Exclamation", 1, null, e =>
        {
            e.GetComponent<SimpleSprite>().SetSize(32f, 64f);
            e.GetComponent<SimpleSprite>().SetLowerLeftPixel(new Vector2(0f, 128f));
        });
        SimpleSprite sprite = mark.GetComponent<SimpleSprite>();
        Scene.Step();

        mark.Show(2);
        Scene.Run(0.2f);
        Assert.InRange(sprite.height, 1f, 63f);
        Assert.Equal(sprite.height, sprite.pixelDimensions.y);
        // The lower-left y rises with the height: at height 32 it would be 128 − 64 + 32 = 96.
        Assert.Equal(128f - 64f + sprite.height, sprite.lowerLeftPixel.y);

        List<float> heights = new List<float>();
        // The time cap ends the loop if the mark never removes itself.
        while (Scene.Objects.Contains(mark.gameObject) && Time.time < 10f)
        {
            Scene.Step();
            heights.Add(mark.transform.localPosition.y);
        }

        Assert.Equal(64f, sprite.height);
        Assert.Equal(50f, heights.Max());
        Assert.Equal(0f, heights.Last());
        // A hop is a step from below 50 up to 50; two are counted before the mark lands at 0 and
        // removes itself near 3 s.
        Assert.Equal(2, heights.Zip(heights.Skip(1), (a, b) => a < 50f && b == 50f).Count(hop => hop));
        Assert.InRange(Time.time, 2.8f, 3.2f);
    }

    /// <summary>
    /// In the world map the 64, 72 position goes into the viewport position: 0.5 + 64/1280 = 0.55
    /// and 0.5 + (72 − 4)/720 = 0.6 − 4/720. The login level keeps the centre and uses pixel
    /// offsets 64 and 72 − 4 = 68.
    /// </summary>
    [Theory]
    [InlineData("WorldMapScene", 0.55f, 0.6f - 4f / 720f, 0f, 0f)]
    [InlineData("LoginScene", 0.5f, 0.5f, 64f, 68f)]
    [InlineData("GameScene", 0.5f, 0.5f, 64f, -432f)]
    public void TextIsMadeFromThePrefabAndPlacedPerScene(string _level, float _x, float _y, float _offsetX, float _offsetY)
    {
        TestScene.Load(_level);
        GUITextDelegator text = Scene.Build<GUITextDelegator>("Label", 1, null, t => t.transform.localPosition = new Vector3(64f, 72f, 0f));
        Scene.Step();

        Assert.Equal("TextGroup", text.TextObj.transform.parent.gameObject.name);
        Assert.Equal(_x, text.TextObj.transform.position.x, 4);
        Assert.Equal(_y, text.TextObj.transform.position.y, 4);
        Assert.Equal((_offsetX, _offsetY), (text.TextObj.pixelOffset.x, text.TextObj.pixelOffset.y));
    }

    [Fact]
    public void TextMovesWithItsSizeAndPositionAndHides()
    {
        TestScene.Load("LoginScene");
        GUITextDelegator text = Scene.Build<GUITextDelegator>("Label");

        text.SetSize(20);
        text.SetLocalPosition(new Vector3(10f, 40f, 0f));
        // With size 20 the y offset ends 5 below the 40 asked for.
        Assert.Equal(new Vector2(10f, 35f), text.TextObj.pixelOffset);

        text.SetVisible(false);
        Assert.False(TestScene.IsShown(text));
        text.SetVisible(true);
        Assert.True(TestScene.IsShown(text));
    }

    /// <summary>
    /// The shift is half the width beyond 800: (1280 − 800) / 2 = 240, to the right, or to the left
    /// with _isToLeft; 800 wide gives none.
    /// </summary>
    [Theory]
    [InlineData(1280, false, 240f)]
    [InlineData(1280, true, -240f)]
    [InlineData(800, false, 0f)]
    public void WideScreensShiftTheUIByHalfTheExtraWidth(int _width, bool _isToLeft, float _x)
    {
        TestScene.Load("WorldMapScene");
        Screen.SetResolution(_width, 480, false);
        GameObject button = new GameObject("Button");

        UIArranger.ArrangeHorizontalUI(button, _isToLeft);

        Assert.Equal(_x, button.transform.localPosition.x);
    }

    [Fact]
    public void GroupEnablesDisablesAndHidesItsUIs()
    {
        TestScene.Load("WorldMapScene");
        BaseUIButton button = Scene.Build<BaseUIButton>("Button");
        GUITextDelegator text = Scene.Build<GUITextDelegator>("Label");
        // The plain object has no UI component yet is listed with the others.
        UIGroupController group = Scene.Build<UIGroupController>("UIGroup", 1, null, g => g.UIList = new[] { button.gameObject, text.gameObject, new GameObject("Plain") });
        button.SetEnable(false);

        group.EnableUIs();
        Assert.True(button.IsEnable() && text.IsEnable());
        group.DisableUIs();
        Assert.False(button.IsEnable() || text.IsEnable());
        group.SetVisible(false);

        // Hiding the group hides its button and text, and the text object too.
        Assert.False(group.IsVisible() || button.IsVisible() || text.IsVisible());
        Assert.False(TestScene.IsShown(text));
    }

    private static UIRadioButtonGroup buildRadioGroup()
    {
        TestScene.Load("WorldMapScene");
        return Scene.Build<UIRadioButtonGroup>("RadioGroup", 3, null, g => g.RadioButtonList = TestScene.RadioButtons(g.transform, 3));
    }

    [Fact]
    public void RadioGroupSelectsOneButtonAndTellsOfChanges()
    {
        UIRadioButtonGroup group = buildRadioGroup();
        Assert.Equal(0, group.GetSelectedIndex());
        List<BaseEvent> heard = TestScene.Listen(group, "change");

        TestScene.Tap(group.RadioButtonList[2]);

        Assert.Equal(2, group.GetSelectedIndex());
        // The change event names the tapped button as target.
        Assert.Equal(group.RadioButtonList[2].gameObject, heard.Single().GetTarget());
        group.SetSelectByIndex(1);
        Assert.Equal(1, group.GetSelectedIndex());
    }

    [Fact]
    public void RadioGroupIndexOutOfRangeClearsAllAndAnEmptyListThrows()
    {
        UIRadioButtonGroup group = buildRadioGroup();

        // An index past the last of the three buttons leaves nothing selected, read back as −1.
        group.SetSelectByIndex(3);

        Assert.Equal(-1, group.GetSelectedIndex());
        group.RadioButtonList = new BaseUIButton[0];
        // With an empty list, selecting any index throws.
        Assert.Throws<UnityException>(() => group.SetSelectByIndex(0));
    }
}
