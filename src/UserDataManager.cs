/*
 * Keeps the player's account state in memory in one instance made on first use of Instance.
 * Setters and Add methods write flags, counters and keyed collections, and the getters answer zero
 * or a new default object for an unknown key without storing it. AppliedDummyData swaps in a fresh
 * instance, so a reference kept to the old one goes on showing the old data.
 */
using System.Collections.Generic;
using System.Linq;
using GOSRun;

/// <summary>
/// The player's data on this device, as AccountUtility.AppliedAccountData fills it from the server.
/// </summary>
public class UserDataManager
{
    // 계정이 없는 사용자의 시작 데이터
    private const int   DUMMY_LEVEL = 1;
    private const int   DUMMY_GOLD  = 1000;

    private static UserDataManager  s_instance;

    // 계정
    private string  m_accountSeq;
    private string  m_certificationKey;
    private string  m_nickname;
    private bool    m_isUsedIAP;
    private bool    m_isTenPackPurchased;
    private bool    m_isFreeChangeNickname;
    private bool    m_isCompleteTutorial;
    private bool    m_isWroteReview;
    private bool    m_hasDailyCompensation;
    private bool    m_hasPackageEvent;

    // 레벨과 재화
    private int     m_level;
    private int     m_accumExp;
    private int     m_goldCount;
    private int     m_diamondCount;
    private int     m_starCount;
    private int     m_friendPoint;
    private int     m_friendCount;
    private int     m_accumulativeStage;
    private int     m_runeRefineCount;
    private int     m_runeUpgradeMaterialCount;
    private int     m_lastRechargeTime;
    private int     m_serverNowTime;

    /// <summary>
    /// Item ID to owned count; IDs with no entry count as zero.
    /// </summary>
    private Dictionary<int, int>                    m_itemList              = new Dictionary<int, int>();
    private Dictionary<ClothMaterialType, int>      m_clothMaterialList     = new Dictionary<ClothMaterialType, int>();
    private List<AccountNoticeInfo>                 m_noticeInfoList        = new List<AccountNoticeInfo>();
    private List<AccountStageInfo>                  m_stageInfoList         = new List<AccountStageInfo>();
    /// <summary>
    /// Keyed by character, so each character has at most one info.
    /// </summary>
    private Dictionary<CharacterName, AccountCharacterInfo> m_characterList = new Dictionary<CharacterName, AccountCharacterInfo>();
    private CharacterName                           m_selectedCharacter;
    /// <summary>
    /// Character to a rune seq, the same kind of key that AddRune uses for m_runeList; nothing
    /// checks that the rune exists.
    /// </summary>
    private Dictionary<CharacterName, long>         m_wearingRuneList       = new Dictionary<CharacterName, long>();
    private Dictionary<int, UserClothInfo>          m_clothList             = new Dictionary<int, UserClothInfo>();
    private Dictionary<long, UserRuneInfo>          m_runeList              = new Dictionary<long, UserRuneInfo>();
    private List<RuneRefineInfo>                    m_runeRefineInfoList    = new List<RuneRefineInfo>();

    public static UserDataManager Instance
    {
        get
        {
            if (s_instance == null)
            {
                s_instance  = new UserDataManager();
            }
            return s_instance;
        }
    }

    public void SetAccountSeq(string _seq) { this.m_accountSeq = _seq; }
    public void SetCertificationKey(string _key) { this.m_certificationKey = _key; }
    public void SetNickName(string _nickname) { this.m_nickname = _nickname; }
    public void CheckUsedIAP() { this.m_isUsedIAP = true; }
    public void SetTenPackPurchased(bool _value) { this.m_isTenPackPurchased = _value; }
    public void SetFreeChangeNickname(bool _value) { this.m_isFreeChangeNickname = _value; }
    public void SetCompleteTutorial(bool _value) { this.m_isCompleteTutorial = _value; }
    public void CheckWroteReview() { this.m_isWroteReview = true; }
    public void CheckDailyCompensation() { this.m_hasDailyCompensation = true; }
    public void CheckPackageEvent(bool _value) { this.m_hasPackageEvent = _value; }

    public void SetLevel(int _level) { this.m_level = _level; }
    public void SetAccumExp(int _exp) { this.m_accumExp = _exp; }
    public void SetGoldCount(int _count) { this.m_goldCount = _count; }
    public int GetGoldCount() { return this.m_goldCount; }
    public void SetDiamondCount(int _count) { this.m_diamondCount = _count; }
    public void SetStarCount(int _count) { this.m_starCount = _count; }
    /// <summary>
    /// Adds to the total rather than replacing it, unlike the setters around it.
    /// </summary>
    public void AddFriendPoint(int _point) { this.m_friendPoint += _point; }
    public int GetFriendPoint() { return this.m_friendPoint; }
    public void SetFriendCount(int _count) { this.m_friendCount = _count; }
    public void SetAcculumativeStage(int _count) { this.m_accumulativeStage = _count; }
    public void SetRuneRefineCount(int _count) { this.m_runeRefineCount = _count; }
    public void SetRuneUpgradeMaterialCount(int _count) { this.m_runeUpgradeMaterialCount = _count; }
    public void SetLastRechargeTime(int _time) { this.m_lastRechargeTime = _time; }
    public void SetServerNowTime(int _time) { this.m_serverNowTime = _time; }

    public void AddItem(int _itemID, int _count)
    {
        // A missing ID reads as 0, so adding 5 to an unknown item stores 5; a negative count
        // subtracts with no floor at zero.
        this.m_itemList[_itemID]    = this.GetItemCountByID(_itemID) + _count;
    }

    public int GetItemCountByID(int _itemID)
    {
        return this.m_itemList.ContainsKey(_itemID) ? this.m_itemList[_itemID] : 0;
    }

    public void AddClothMaterial(ClothMaterialType _type, int _count)
    {
        // Same read-or-zero-then-add rule as AddItem, keyed by material type.
        this.m_clothMaterialList[_type] = (this.m_clothMaterialList.ContainsKey(_type) ? this.m_clothMaterialList[_type] : 0) + _count;
    }

    public void AddNoticeInfo(AccountNoticeInfo _info)
    {
        this.m_noticeInfoList.Add(_info);
    }

    public void RecordStageInfo(int _zone, int _stage, int _starCount)
    {
        // Removing any earlier entry for the pair first keeps one entry per zone and stage; the
        // new star count replaces the old one even when lower, and the entry moves to the end of
        // the list.
        this.m_stageInfoList.RemoveAll(info => info.Zone == _zone && info.Stage == _stage);

        AccountStageInfo stageInfo  = new AccountStageInfo();
        stageInfo.Zone      = _zone;
        stageInfo.Stage     = _stage;
        stageInfo.StarCount = _starCount;
        this.m_stageInfoList.Add(stageInfo);
    }

    public void AddCharacter(CharacterName _name, int _refineGrade, int _materialCount)
    {
        AccountCharacterInfo info   = new AccountCharacterInfo();
        info.Name           = _name;
        info.RefineGrade    = _refineGrade;
        info.MaterialCount  = _materialCount;
        // Adding a character again replaces its whole info, so a ClothID set earlier by
        // SetWearingClothIDByCharacter is not carried over.
        this.m_characterList[_name] = info;
    }

    public void SetWearingClothIDByCharacter(CharacterName _name, int _clothID)
    {
        // The indexer throws KeyNotFoundException if AddCharacter has not added this character;
        // the changed info is then stored back under the same key.
        AccountCharacterInfo info   = this.m_characterList[_name];
        info.ClothID        = _clothID;
        this.m_characterList[_name] = info;
    }

    public void SetSelectCharacterByName(CharacterName _name)
    {
        // Not checked against m_characterList, so a character never added can be selected.
        this.m_selectedCharacter    = _name;
    }

    public void SetWearingRuneByCharacter(CharacterName _name, long _seq)
    {
        this.m_wearingRuneList[_name]   = _seq;
    }

    /// <summary>
    /// A cloth that the player already has goes up one refine grade for each copy added.
    /// </summary>
    public void AddClothByID(int _clothID, int _count)
    {
        // An unowned cloth starts from a new UserClothInfo, so its grade rises by _count from that
        // default; the result is stored back, creating the entry.
        UserClothInfo info  = this.GetUserClothInfoByClothID(_clothID);
        info.RefineGrade    += _count;
        this.m_clothList[_clothID]  = info;
    }

    public UserClothInfo GetUserClothInfoByClothID(int _clothID)
    {
        return this.m_clothList.ContainsKey(_clothID) ? this.m_clothList[_clothID] : new UserClothInfo();
    }

    /// <summary>
    /// A seq already present is replaced whole, losing earlier sub options; a sub option ID of zero
    /// or below adds none.
    /// </summary>
    public void AddRune(int _runeID, RuneGrade _grade, int _refineLevel, long _seq, bool _isNew, int _subOptionID, float _subOptionValue)
    {
        UserRuneInfo info   = new UserRuneInfo(_runeID, _grade, _refineLevel, _isNew);
        if (_subOptionID > 0)
        {
            info.SubOptionInfoList.Add(new OptionValueInfo(_subOptionID, _subOptionValue, 0f, 0f));
        }
        this.m_runeList[_seq]   = info;
    }

    public UserRuneInfo GetUserRuneInfoBySeq(long _seq)
    {
        // An unknown seq gives a new UserRuneInfo that is not stored, so changes to it are lost.
        return this.m_runeList.ContainsKey(_seq) ? this.m_runeList[_seq] : new UserRuneInfo();
    }

    public void UncheckNewRunes()
    {
        // The keys are copied to a list first because writing into the dictionary while
        // enumerating its Keys can break the enumeration.
        foreach (long seq in this.m_runeList.Keys.ToList())
        {
            UserRuneInfo info   = this.m_runeList[seq];
            info.IsNew          = false;
            this.m_runeList[seq]    = info;
        }
    }

    public void AddRuneRefineInfo(RuneRefineInfo _info)
    {
        this.m_runeRefineInfoList.Add(_info);
    }

    public RuneRefineInfo GetRuneRefineInfo(RuneGrade _grade, int _level)
    {
        // Entries are never deduplicated, so the first added match wins; no match gives the type's
        // default value.
        return this.m_runeRefineInfoList.FirstOrDefault(info => info.Grade == _grade && info.Level == _level);
    }

    /// <summary>
    /// A player with no registered account starts over from the starting profile.
    /// </summary>
    public void AppliedDummyData()
    {
        // Runs on an instance but replaces the static one: every field of the new instance is at
        // its default, with empty collections, except level and gold.
        s_instance  = new UserDataManager();
        s_instance.m_level      = UserDataManager.DUMMY_LEVEL;
        s_instance.m_goldCount  = UserDataManager.DUMMY_GOLD;
    }
}
