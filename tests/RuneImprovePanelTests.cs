/*
 * Drives the rune refine panel over TestScene.SampleAccount, whose refine table has the same 0.5
 * base rate, 1500 gold and 0.05 per failure for every grade and level. The chosen rune fills the
 * name and options, the material rune sets chance and price, and tapping Improve dispatches a rune
 * event or a gold shortage.
 */
using System.Collections.Generic;
using GOSRun;
using UnityEngine;
using Xunit;

public class RuneImprovePanelTests
{
    private static RuneImprovePanel buildPanel(int _gold)
    {
        TestScene.Load("WorldMapScene");
        // The account is applied after the dummy data, so its gold and runes are what the panel
        // reads.
        UserDataManager.Instance.AppliedDummyData();
        AccountUtility.AppliedAccountData(TestScene.SampleAccount(_gold));
        return Scene.Build<RuneImprovePanel>("Panel_RuneImprove");
    }

    [Fact]
    public void ImproveShowsTheRuneAndTheChanceAndAsksForGold()
    {
        RuneImprovePanel panel = buildPanel(2000);
        List<BaseEvent> heard = TestScene.Listen(panel, "rune improve", "shortage gold");
        panel.SetSelecteUserRuneInfo(2);
        panel.BringIn();
        Scene.Run(0.5f);

        Assert.Equal("B. 水のルーン Lv.3", panel.GUIText_RuneName.GetText());
        Assert.Equal("<color=#202020FF>コイン +8% (+1)</color>\n<color=#202020FF>ジャンプ +2.5%</color>", panel.GUIText_RuneOption.GetText());
        // With no material chosen the chance shows dashes and Improve stays off.
        Assert.Equal("成功率 : --%", panel.GUIText_RuneImprovePercent.GetText());
        Assert.False(panel.Button_Improve.IsEnable());

        panel.SetFailedRefineCount(2);
        panel.SetBaseUserRuneInfo(1);

        // Two failed refines at 0.05 each add the 10% shown in red.
        Assert.Equal("成功率 : 15%<color=red> + 10%</color>", panel.GUIText_RuneImprovePercent.GetText());
        Assert.Equal("1,500", panel.Text_Price.Text);
        TestScene.Tap(panel.Button_Improve);
        Assert.IsType<RuneEvent>(heard[0]);
        Assert.False(panel.Button_Improve.IsEnable());

        // 1000 gold is below the 1500 price, so the same tap dispatches a shortage instead.
        UserDataManager.Instance.SetGoldCount(1000);
        panel.SetBaseUserRuneInfo(1);
        TestScene.Tap(panel.Button_Improve);
        Assert.Equal("rune", Assert.IsType<ShortageEvent>(heard[1]).GetShortage());
    }

    [Fact]
    public void ImproveStaysOffAtTheMaxLevel()
    {
        RuneImprovePanel panel = buildPanel(2000);
        // Rune 3 is already at level 10, the table's last.
        panel.SetSelecteUserRuneInfo(3);
        panel.BringIn();
        Scene.Run(0.5f);

        panel.SetBaseUserRuneInfo(1);

        Assert.False(panel.Button_Improve.IsEnable());
    }

    [Theory]
    [InlineData(RuneGrade.C, RuneGrade.C, 1, "50")]
    [InlineData(RuneGrade.C, RuneGrade.A, 3, "100")]
    [InlineData(RuneGrade.A, RuneGrade.C, 1, "5")]
    [InlineData(RuneGrade.A, RuneGrade.B, 3, "18")]
    [InlineData(RuneGrade.A, RuneGrade.A, 0, "45")]
    public void ChanceFollowsTheGradesAndTheMaterialLevel(RuneGrade _target, RuneGrade _material, int _materialLevel, string _percent)
    {
        RuneImprovePanel panel = buildPanel(2000);
        // Target and material are added as runes 10 and 11, the target at level 2; only grades and
        // material level vary.
        UserDataManager.Instance.AddRune(101, _target, 2, 10, false, 0, 0f);
        UserDataManager.Instance.AddRune(102, _material, _materialLevel, 11, false, 0, 0f);
        panel.SetSelecteUserRuneInfo(10);
        panel.BringIn();
        Scene.Run(0.5f);

        panel.SetBaseUserRuneInfo(11);

        Assert.Equal("成功率 : " + _percent + "%", panel.GUIText_RuneImprovePercent.GetText());
    }
}
