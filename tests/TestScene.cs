using System;
using System.Collections.Generic;
using System.Linq;
using GOSRun;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// What the tests share: a fresh level with the TextGroup that texts are made into, a tap, and a
/// listener that records the events it hears.
/// </summary>
internal static class TestScene
{
    public static void Load(string _level)
    {
        Scene.Load(_level);
        Screen.SetResolution(1280, 720, false);
        new GameObject("TextGroup");
    }

    /// <summary>Buttons with radio buttons, under one parent as a scene holds them.</summary>
    public static BaseUIButton[] RadioButtons(Transform _parent, int _count)
    {
        return Enumerable.Range(0, _count)
            .Select(i => Scene.Build<BaseUIButton>("Radio" + i, 1, _parent, button => button.gameObject.AddComponent<UIRadioBtn>()))
            .ToArray();
    }

    /// <summary>A tab panel of two pages whose tab buttons are its radio group's buttons.</summary>
    public static T BuildTabPanel<T>(string _name, Transform _parent) where T : TabPanel
    {
        return Scene.Build<T>(_name, 2, _parent, tab =>
        {
            tab.RadioButtonGroup = Scene.Build<UIRadioButtonGroup>("RadioButtonGroup", 2, tab.transform, group => group.RadioButtonList = RadioButtons(group.transform, 2));
            tab.RadioButtonList = tab.RadioButtonGroup.RadioButtonList;
        });
    }

    public static bool IsShown(GUITextDelegator _text)
    {
        return _text.TextObj.gameObject.activeInHierarchy;
    }

    public static void Tap(Component _button)
    {
        _button.gameObject.SendMessage("OnMouseUpAsButton");
    }

    /// <summary>
    /// A registered account as the server sends it: runes 1 (C Lv.1), 2 (B Lv.3, sub-option 311) and
    /// 3 (A Lv.10, the max), and a refine table at 50 %, 1500 gold and 5 % more for each failure.
    /// </summary>
    public static UserAccountInfo SampleAccount(int _gold)
    {
        UserAccountInfo account = new UserAccountInfo();
        account.GameInfo = new AccountGameInfo { AccSeq = "A1", Nickname = "runner", Item1Count = 3, Item5Count = 1 };
        account.GameInfo.LevelInfo = new AccountLevelInfo { Level = 7, Gold = _gold, FriendPoint = 300, ClothMaterialList = new Dictionary<ClothMaterialType, int>() };
        account.NoticeInfoList = new List<AccountNoticeInfo>();
        account.StageInfoList = new List<AccountStageInfo>();
        account.CharacterInfoList = new List<AccountCharacterInfo> { new AccountCharacterInfo { Name = CharacterName.Boy, IsUsed = true } };
        account.ClothInfoList = new List<AccountClothInfo> { new AccountClothInfo { ClothID = 1001 } };
        account.RuneInfoList = new List<AccountRuneInfo>
        {
            new AccountRuneInfo { Seq = 1, RuneID = 101, Grade = RuneGrade.C, RefineLevel = 1, SubOptionList = new List<OptionValueInfo>(), CharName = CharacterName.Invalid },
            new AccountRuneInfo { Seq = 2, RuneID = 102, Grade = RuneGrade.B, RefineLevel = 3, SubOptionList = new List<OptionValueInfo> { new OptionValueInfo(311, 2.5f, 1f, 5f) }, CharName = CharacterName.Boy },
            new AccountRuneInfo { Seq = 3, RuneID = 103, Grade = RuneGrade.A, RefineLevel = 10, SubOptionList = new List<OptionValueInfo>(), CharName = CharacterName.Invalid },
        };
        account.RuneRefineInfoList = new List<RuneRefineInfo>();
        foreach (RuneGrade grade in Enum.GetValues<RuneGrade>())
        {
            for (int level = 0; level <= 10; ++level)
            {
                account.RuneRefineInfoList.Add(new RuneRefineInfo(level, grade, 0.5f, 1, 1500, 0.05f));
            }
        }
        return account;
    }

    public static List<BaseEvent> Listen(DispatcherObject _dispatcher, params string[] _types)
    {
        List<BaseEvent> heard = new List<BaseEvent>();
        foreach (string type in _types)
        {
            _dispatcher.AddEventListener(type, heard.Add);
        }
        return heard;
    }
}
