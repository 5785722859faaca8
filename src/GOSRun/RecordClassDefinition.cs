/*
 * Plain structs carry account data, user rune data and game table records between the server,
 * DBManager and the game. As structs, copies duplicate their fields but share any List or
 * Dictionary they reference, and a default value leaves those collections null. Only UserRuneInfo
 * and OptionValueInfo have constructors; the rest are filled field by field.
 */
using System;
using System.Collections.Generic;

namespace GOSRun
{
	#region UserAccountInfo

	/// <summary>
	/// The account as the server sends it at login; AccountUtility.AppliedAccountData hands it to
	/// UserDataManager.
	/// </summary>
	public struct UserAccountInfo
	{
		public AccountGameInfo				GameInfo;
		public AccountSessionInfo			SessionInfo;
		public List<AccountNoticeInfo>		NoticeInfoList;
		public List<AccountStageInfo>		StageInfoList;
		public List<AccountCharacterInfo>	CharacterInfoList;
		public List<AccountClothInfo>		ClothInfoList;
		public List<AccountRuneInfo>		RuneInfoList;
		public List<RuneRefineInfo>			RuneRefineInfoList;
		/// <summary>
		/// Left unset, both event structs hold false flags.
		/// </summary>
		public AccountDailyEventInfo		DailyEventInfo;
		public AccountPackageEventInfo		PackageEventInfo;
	}

	public struct AccountGameInfo
	{
		public string			AccSeq;					// 계정 번호
		public string			Nickname;				// 닉네임
		public bool				IsUsedIAP;				// 결제 여부
		public bool				IsPurchasedTenPack;
		public bool				IsFreeChangeNickname;
		public bool				IsCompleteTutorial;
		public bool				IsWroteReview;
		public int				FriendCount;
		public int				RuneRefineCount;
		public int				Item1Count;
		public int				Item2Count;
		public int				Item3Count;
		public int				Item4Count;
		public int				Item5Count;
		public DateTime			ServerTime;
		public AccountLevelInfo	LevelInfo;
	}

	public struct AccountLevelInfo
	{
		public int				Level;
		public int				Exp;
		public int				Gold;
		public int				Diamond;
		public int				Star;
		public int				FriendPoint;
		public int				AccumulatePlayCount;
		public int				RuneUpgradeMaterialCount;
		public DateTime			LastHourglassRechargeTime;
		/// <summary>
		/// Counts per material colour; a colour with no entry is absent rather than 0.
		/// </summary>
		public Dictionary<ClothMaterialType, int>	ClothMaterialList;
	}

	public struct AccountSessionInfo
	{
		public string			CertificationKey;
	}

	public struct AccountNoticeInfo
	{
	}

	public struct AccountStageInfo
	{
		public int				Zone;
		public int				Stage;
		public int				StarCount;
	}

	public struct AccountCharacterInfo
	{
		public CharacterName	Name;
		public int				RefineGrade;
		public int				MaterialCount;
		public int				ClothID;
		public bool				IsUsed;					// 선택된 캐릭터
	}

	public struct AccountClothInfo
	{
		public int				ClothID;
	}

	public struct AccountRuneInfo
	{
		public long				Seq;
		public int				RuneID;
		public RuneGrade		Grade;
		public int				RefineLevel;
		/// <summary>
		/// Null unless set, like every collection field here.
		/// </summary>
		public List<OptionValueInfo>	SubOptionList;
		public CharacterName	CharName;				// 장착한 캐릭터, Invalid면 미장착
	}

	public struct AccountDailyEventInfo
	{
		public bool				HasDailyCompensate;
	}

	public struct AccountPackageEventInfo
	{
		public bool				HasPackageEvent;
	}

	#endregion // UserAccountInfo

	#region UserRuneInfo

	public struct UserRuneInfo
	{
		public int				ID;
		public RuneGrade		Grade;
		public int				RefineLevel;
		public bool				IsNew;
		public List<OptionValueInfo>	SubOptionInfoList;	// 부옵션

		/// <summary>
		/// The constructor starts with an empty sub-option list, unlike default(UserRuneInfo),
		/// which leaves it null.
		/// </summary>
		public UserRuneInfo(int _id, RuneGrade _grade, int _refineLevel, bool _isNew)
		{
			ID = _id;
			Grade = _grade;
			RefineLevel = _refineLevel;
			IsNew = _isNew;
			SubOptionInfoList = new List<OptionValueInfo>();
		}
	}

	#endregion // UserRuneInfo

	#region OptionValueInfo

	public struct OptionValueInfo
	{
		public int				ID;
		public float			Value;
		public float			MinValue;
		public float			MaxValue;

		/// <summary>
		/// Min and max are stored as given; nothing here keeps Value inside them.
		/// </summary>
		public OptionValueInfo(int _id, float _value, float _minValue, float _maxValue)
		{
			ID = _id;
			Value = _value;
			MinValue = _minValue;
			MaxValue = _maxValue;
		}
	}

	#endregion // OptionValueInfo

	#region Table records

	/// <summary>
	/// Filled by DBManager from the Rune table; an unknown ID gives this record with a null Name
	/// and null dictionaries.
	/// </summary>
	public struct RuneInfo
	{
		public string			Name;
		public int				MaxRefineLevel;
		public Dictionary<int, OptionValueInfo>	OptionList;					// 주옵션, 옵션 아이디별
		public Dictionary<RuneGrade, float>		OptionIncreaseValueList;	// 강화 레벨당 주옵션 증가값, 등급별
	}

	public struct GachaInfo
	{
		public int				Reward;
	}

	public struct ItemInfo
	{
		public string			Name;
	}

	public struct ClothInfo
	{
		public string			Name;
	}

	public struct UserClothInfo
	{
		public int				RefineGrade;
	}

	#endregion // Table records
}
