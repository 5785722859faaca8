using System.Collections.Generic;
using System.Linq;
using GOSRun;
using UnityEngine;
using Xunit;

public class GachaMonTests
{
    [Fact]
    public void DrawRunsToCompleteAndShowsTheRewards()
    {
        TestScene.Load("WorldMapScene");
        UserDataManager.Instance.AppliedDummyData();
        GachaMon gacha = Scene.Build<GachaMon>("GachaMon", 3, null, g => g.Image_Rotate_Rune = Scene.Build<RuneImage>("Image_Rotate_Rune", 1, g.transform));
        List<BaseEvent> heard = TestScene.Listen(gacha, "complete");
        Scene.Step();

        gacha.SetQuality(true, 3);
        gacha.SetRewardInfo(new List<RewardInfo> { new RewardInfo(0f, 101, -2, 7, RuneGrade.B), new RewardInfo(0f, 10011, 5), new RewardInfo(0f, 1001, 1) });
        gacha.StartAnimation();
        Scene.Run(8f);

        Assert.Equal(new[] { "炎のルーン (所持上限99)", "磁石 x5", "赤いエプロン\nx1" }, gacha.GUIText_ItemCountList.Select(text => text.GetText()));
        Assert.Equal("2", gacha.GUIText_ItemGradeList[0].GetText());
        Assert.Empty(heard);
        Scene.Run(5f);
        Assert.Single(heard);
    }
}
