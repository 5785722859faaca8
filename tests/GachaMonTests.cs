/*
 * Builds a GachaMon in a freshly loaded WorldMapScene and lets one frame pass. It then runs a draw
 * of three rewards and checks the texts shown in the reward slots. The first test also checks when
 * "complete" is raised. The second pushes the user past several caps first and checks the notices
 * appended to the texts.
 */
using System.Collections.Generic;
using System.Linq;
using GOSRun;
using UnityEngine;
using Xunit;

public class GachaMonTests
{
    private static GachaMon buildGachaMon()
    {
        TestScene.Load("WorldMapScene");
        UserDataManager.Instance.AppliedDummyData();
        // A count of 3 gives each array field three child slots, one per reward; Image_Rotate_Rune
        // is set in the preset, so fill, which only builds unset fields, leaves this RuneImage in
        // place.
        GachaMon gacha = Scene.Build<GachaMon>("GachaMon", 3, null, g => g.Image_Rotate_Rune = Scene.Build<RuneImage>("Image_Rotate_Rune", 1, g.transform));
        // One Step runs every Start before the test calls into the object.
        Scene.Step();
        return gacha;
    }

    [Fact]
    public void DrawRunsToCompleteAndShowsTheRewards()
    {
        GachaMon gacha = buildGachaMon();
        List<BaseEvent> heard = TestScene.Listen(gacha, "complete");

        gacha.SetQuality(true, 3);
        gacha.SetRewardInfo(new List<RewardInfo> { new RewardInfo(0f, 101, -2, 7, RuneGrade.B), new RewardInfo(0f, 10011, 5), new RewardInfo(0f, 1001, 1) });
        gacha.StartAnimation();
        Scene.Run(8f);

        Assert.Equal(new[] { "炎のルーン (所持上限99)", "磁石 x5", "赤いエプロン\nx1" }, gacha.GUIText_ItemCountList.Select(text => text.GetText()));
        Assert.Equal("2", gacha.GUIText_ItemGradeList[0].GetText());
        // Nothing is heard within the first 8 seconds and exactly one event within 5 more, so
        // "complete" must fire between 8 and 13 seconds after StartAnimation.
        Assert.Empty(heard);
        Scene.Run(5f);
        Assert.Single(heard);
    }

    [Fact]
    public void RewardsPastTheirCapsCarryTheNotices()
    {
        GachaMon gacha = buildGachaMon();
        // These additions raise the friend points, item 10012 and cloth 1002 far enough that each
        // reward of this draw meets its cap.
        UserDataManager.Instance.AddFriendPoint(40000);
        UserDataManager.Instance.AddItem(10012, 120);
        UserDataManager.Instance.AddClothByID(1002, 10);

        gacha.SetQuality(false, 3);
        gacha.SetRewardInfo(new List<RewardInfo> { new RewardInfo(0f, 10004, 2), new RewardInfo(0f, 10012, -1), new RewardInfo(0f, 1002, 1) });
        gacha.StartAnimation();
        Scene.Run(8f);

        Assert.Equal(new[] { "友情ポイント x2 (友情ポイント上限30000)", "シールド x1 (所持上限99)", "青いバンダナ\nx1 (強化上限10)" }, gacha.GUIText_ItemCountList.Select(text => text.GetText()));
    }
}
