/*
 * Pins the ToString formats of the record types built from plain constructor values, and checks
 * that EventShopMentLabels shows and hides its two sprites together.
 */
using GOSRun;
using UnityEngine;
using Xunit;

public class RecordTests
{
    [Fact]
    public void RecordsDescribeThemselves()
    {
        Assert.Equal("<Reward(101 - 2)> Rate(0.5) Seq(7) Grade(B) Level(2)", new RewardInfo(0.5f, 101, 2, 7, RuneGrade.B).ToString());
        // The short constructor prints Count in place of Seq, Grade and Level.
        Assert.Equal("<Reward(10011 - 5)> Rate(0) Count(5)", new RewardInfo(0f, 10011, 5).ToString());
        Assert.Equal("<Friend Rank[A1(runner)Not Friend]> Lv(7) Cloth(1001 - [Lv. 2] - 3G) Rune(101 - A_Lv.4)",
                     new InfinityRankInfo("A1", "runner", false, 7, 2, 1001, 3, 101, RuneGrade.A, 4, 900).ToString());
        // A rate of 0.25 prints as the whole percent 25%.
        Assert.Equal("Hole(25%)", new ActionCompensableTileInfo(TileType.Hole, 0.25f).ToString());
        Assert.Equal("<ItemInfo> ID(10011) Count(3)", new UserItemInfo(10011, 3).ToString());
        Assert.Equal("<SlotItemInfo> Type(None) SlotIndex(2) RemainDuration(5)", new SlotItemInfo(ItemType.None, 2, 5f).ToString());
        Assert.Equal("<Label [None]> pixelDimentions((32.0, 16.0)) lowerLeftPixel((0.0, 64.0))",
                     new LabelInfo(LabelType.None, new Vector2(32f, 16f), new Vector2(0f, 64f)).ToString());
        Assert.Equal("[(B - 3) Needed(mat - 2, gold - 1500) Rate(base - 0.5, fail - 0.05) ExtractFP(10)]",
                     new RuneRefineInfo(3, RuneGrade.B, 0.5f, 2, 1500, 0.05f, 10).ToString());
        // Only the start of the text is checked.
        Assert.StartsWith("<Friend Info(runner - A1Lv 7)> Character(Boy - Lv.2) Cloth(1001 [3]) Rune(101[C])",
                          new AccountFriendInfo("A1", 7, "runner", CharacterName.Boy, 2, 1001, 3, 101).ToString());
    }

    [Fact]
    public void EventShopLabelsShowAndHideTogether()
    {
        TestScene.Load("WorldMapScene");
        // The labels holder is a plain object made with new, not built into the scene; SetVisible
        // sets both sprites' active flags.
        EventShopMentLabels labels = new EventShopMentLabels();
        labels.LeftOrCenterLebel = Scene.Build<SimpleSprite>("Left");
        labels.RightLabel = Scene.Build<SimpleSprite>("Right");

        labels.SetVisible(false);

        Assert.False(labels.IsVisible());
        Assert.False(labels.LeftOrCenterLebel.gameObject.activeSelf || labels.RightLabel.gameObject.activeSelf);
        labels.SetVisible(true);
        Assert.True(labels.LeftOrCenterLebel.gameObject.activeSelf && labels.RightLabel.gameObject.activeSelf);
    }
}
