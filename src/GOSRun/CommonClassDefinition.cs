/*
 * Plain value types carry ranking, friend, reward, tile, item, slot, label and rune-refine data,
 * and one serializable class switches a pair of sprites on or off. Each struct's constructor
 * copies its arguments straight into public fields, sometimes filling in a fixed default, and each
 * ToString builds a one-line text of the fields. The structs keep no shared state and need no call
 * order. EventShopMentLabels is the only type here with private state: a visibility flag that its
 * SetVisible method keeps and its IsVisible method reads.
 */
using UnityEngine;

using System;

namespace GOSRun
{
	#region InfinityRankInfo
	
	public struct InfinityRankInfo
	{
		public string		FriendAccountSeq;
		public string		Nickname;
		public bool			IsFriend;

		public int			Level;
		public int			CharRefineGrade;

		public int			ClothID;
		public int			ClothRefineGrade;

		public int			RuneID;
		public RuneGrade	Grade;
		public int			RuneRefineLevel;

		public int			Score;


		/// <summary>
		/// Every parameter is optional, but because this is a struct, a bare new InfinityRankInfo()
		/// uses the built-in zeroing constructor instead of this one. Grade therefore becomes
		/// RuneGrade.C only when this constructor actually runs.
		/// </summary>
		public InfinityRankInfo(string _faccid = "", string _nickname = "", bool _isFriend = false, int _lv = 0, int _charRefineGrade = 0, int _clothID = 0, int _clothRefineG = 0, int _runeID = 0, RuneGrade _grade = RuneGrade.C, int _runeRefineLv = 0, int _score = 0)
		{
			FriendAccountSeq = _faccid;
			Nickname = _nickname;
			IsFriend = _isFriend;

			Level = _lv;
			CharRefineGrade = _charRefineGrade;

			ClothID = _clothID;
			ClothRefineGrade = _clothRefineG;

			RuneID = _runeID;
			Grade = _grade;
			RuneRefineLevel = _runeRefineLv;

			Score = _score;
		}

		public override string ToString ()
		{
			// When IsFriend is false, "Not " is inserted so the text reads "Not Friend"; when it
			// is true, it reads "Friend".
			string str = "<Friend Rank[" + FriendAccountSeq + "(" + Nickname + ")" + (IsFriend ? string.Empty : "Not ") + "Friend]> ";
			str += "Lv(" + Level.ToString() + ") ";
			// The bracketed Lv shows CharRefineGrade, not a cloth value. For example, ClothID 3,
			// CharRefineGrade 2 and ClothRefineGrade 1 give "Cloth(3 - [Lv. 2] - 1G) ". Score is
			// not printed at all.
			str += "Cloth(" + ClothID.ToString() + " - [Lv. " + CharRefineGrade.ToString() + "] - " + ClothRefineGrade.ToString() + "G) ";
			str += "Rune(" + RuneID.ToString() + " - " + Grade.ToString() + "_Lv." + RuneRefineLevel.ToString() + ")";

			return str;
		}
	}
	
	#endregion // InfinityRankInfo

	#region AccountFriendInfo

	public struct AccountFriendInfo
	{
		public string		FriendAccountSeq;		// 친구 계정의 번호
		public string		Nickname;				// 친구 계정의 닉네임
		public CharacterName SelectedCharacter;		// 선택한 캐릭터

		public DateTime		LastActivityDateTime;	// 친구 계정의 최근 접속 시간
		public DateTime		UseableDateTime;		// 친구를 사용할 수 있는 퀘스트가 완료된 시간

		public int			Level;					// 친구의 계정 레벨

		public int			CharRefineGrade;		// 선택한 캐릭터의 강화 레벨

		public int			ClothID;				// 선택한 의상의 아이디
		public int			ClothGrade;				// 선택한 의상의 강화 등급

		public int			RuneID;					// 선택한 룬의 아이디
		public RuneGrade	FriendRuneGrade;		// 선택한 룬의 등급
		public int			FriendRuneLevel;		// 선택한 룬의 강화 등급

		public FriendRelationShipType	Type;		// 친구여부


			/// <summary>
			/// Only _accID is required. No parameter sets the rune grade, so FriendRuneGrade always
			/// starts at RuneGrade.C here.
			/// </summary>
			public AccountFriendInfo(	string _accID,
							int _level = 0,
							string _nickname = "",
							CharacterName _charName = CharacterName.None,
							int _charRefineGrade = 0,
							int _clothID = 0,
							int _clothGrade = 0,
							int _runeID = 0,
							int _runeLevel = 0,
							FriendRelationShipType _type = FriendRelationShipType.None) {
			FriendAccountSeq = _accID;
			Level = _level;
			Nickname = _nickname;
			SelectedCharacter = _charName;
			CharRefineGrade = _charRefineGrade;
			ClothID = _clothID;
			ClothGrade = _clothGrade;
			RuneID = _runeID;
			FriendRuneGrade = RuneGrade.C;
			FriendRuneLevel = _runeLevel;
			Type = _type;

			// Both times take the local clock at construction and keep that value until a caller
			// assigns another.
			UseableDateTime = System.DateTime.Now;
			LastActivityDateTime = System.DateTime.Now;
		}
		
		public override string ToString ()
		{
			string str = "<Friend Info(" + Nickname + " - " + FriendAccountSeq + "Lv " + Level.ToString() + ")> ";
			str += "Character(" + SelectedCharacter.ToString() + " - Lv." + CharRefineGrade.ToString() + ") ";
			str += "Cloth(" + ClothID + " [" + ClothGrade + "]) Rune(" + RuneID + "[" + FriendRuneGrade + "])";
			// ToLongDateString drops the time of day, so two activity times on the same date print
			// identically.
			str += "LastActivityDateTime(" + LastActivityDateTime.ToLongDateString() + ") UseableDateTime(" + UseableDateTime.ToLongDateString() + ")";

			return str;
		}

	}
	#endregion // AccountFriendInfo

	#region RewardInfo

	public struct RewardInfo {
		public float Rate;
		public int RewardID;
		public int Seq;
		public RuneGrade Grade;
		public int Count;

		/// <summary>
		/// Seq and RewardID default to -1 only through this constructor; a bare new RewardInfo()
		/// zeroes them, leaving Seq at 0.
		/// </summary>
		public RewardInfo(float _rt = 0, int _rewardID = -1, int _count = 0, int _seq = -1, RuneGrade _grade = RuneGrade.C) {
			Rate = _rt;
			RewardID = _rewardID;
			Count = _count;
			Seq = _seq;
			Grade = _grade;
		}

		public override string ToString ()
		{
			string str = "<Reward(" + RewardID + " - " + Count + ")> Rate(" + Rate + ")";

			// Seq decides how Count is labelled. For example, Seq 3 with Count 5 appends " Seq(3)
			// Grade(C) Level(5)", while Seq -1 with Count 5 appends " Count(5)". A Seq of 0 also
			// takes the first branch.
			if (Seq > -1) {
				str += " Seq(" + Seq + ")";
				str += " Grade(" + Grade.ToString() + ")";
				str += " Level(" + Count + ")";
			} else {
				str += " Count(" + Count + ")";
			}

			return str;
		}
	}
	#endregion 

	#region ActionCompensableTileInfo

	public struct ActionCompensableTileInfo {
		public TileType Type;
		public float NormalizePercent;

		public ActionCompensableTileInfo(TileType _type, float _normalize) {
			Type = _type;
			NormalizePercent = _normalize;
		}

		public override string ToString ()
		{
			// NormalizePercent is stored as a fraction and scaled here, so 0.25 prints as "25%".
			string str = Type.ToString() + "(" + NormalizePercent * 100f + "%)";

			return str;
		}
	}
	#endregion // ActionCompensableTileInfo

	
	#region UserItemInfo

	public struct UserItemInfo
	{
		public int ID;
		public int Count;
		
		public UserItemInfo(int _id, int _count = 0)
		{
			ID = _id;
			Count = _count;
		}
		
		
		public override string ToString ()
		{
			string str = "<ItemInfo> ID(" + ID.ToString() + ") Count(" + Count.ToString() + ")";
			
			return str;
		}
	}
	#endregion // UserItemInfo

	#region SlotItemInfo

	public struct SlotItemInfo
	{
		public ItemType Type;					// 슬롯에 장착될 아이템의 타입
		public int		SlotIndex;				// 몇번 슬롯인지에 대한 정보
		public float	TotalDuration;			// 스킬의 총 지속시간
		public float	RemainDuration;			// 스킬의 남은 지속시간
		
		/// <summary>
		/// SlotIndex defaults to -1 when no slot is given.
		/// </summary>
		public SlotItemInfo(ItemType _type, int _slotIndex = -1, float _duration = 0)
		{
			Type = _type;
			SlotIndex = _slotIndex;
			TotalDuration = _duration;
			// A new slot starts with its full duration remaining, and RemainDuration equals
			// TotalDuration until something changes one of them.
			RemainDuration = _duration;
		}
		
		
		public override string ToString ()
		{
			string str = "<SlotItemInfo> Type(" + Type.ToString() + ") SlotIndex(" + SlotIndex + ") RemainDuration(" + RemainDuration + ")";
			
			return str;
		}
	}
	#endregion // SlotItemInfo

	#region LabelInfo
	
	/// <summary>
	/// GUI.Label 그릴 때 필요한 정보.
	/// </summary>
	public struct LabelInfo
	{
		public LabelType		Type;			// 종류
		public Vector2			PixelDimentions;	// 이미지 넓이, 높이
		public Vector2			LowerLeftPixel;		// 이미지 좌하단 픽셀
		
		
		public LabelInfo(LabelType _type, Vector2 _pixelDimentions, Vector2 _lowerLeftPixel)
		{
			Type = _type;
			PixelDimentions = _pixelDimentions;
			LowerLeftPixel = _lowerLeftPixel;
		}


		/// <summary>
		/// Like the other structs, a bare new LabelInfo() bypasses this constructor and gets the
		/// zeroed default, so Type is then the enum's zero value rather than LabelType.None.
		/// </summary>
		public LabelInfo(LabelType _type = LabelType.None)
		{
			Type = _type;
			PixelDimentions = new Vector2(0, 0);
			LowerLeftPixel = new Vector2(0, 0);
		}

		
		
		public override string ToString ()
		{
			string str = "<Label [" + Type.ToString() + "]> ";
			str += "pixelDimentions(" + PixelDimentions.ToString() + ") ";
			str += "lowerLeftPixel(" + LowerLeftPixel.ToString() + ")";
			
			return str;
		}
	}

	#endregion // LabelInfo

	#region RuneRefineInfo
	
	public struct RuneRefineInfo {
		public RuneGrade Grade;
		public int Level;
		public float BaseRate;
		public int NeededMaterial;
		public int NeededGold;
		public float FailFixRate;
		public int ExtractedFriendPoint;
		
		/// <summary>
		/// Level is the only required argument and comes first; the remaining parameters follow a
		/// different order than the fields.
		/// </summary>
		public RuneRefineInfo(int _level, RuneGrade _grade = RuneGrade.C, float _baseRate = 0f, int _neededMaterial = 0, int _neededGold = 0, float _failFixRate = 0f, int _extractFP = 0) {
			Level = _level;
			Grade = _grade;
			NeededMaterial = _neededMaterial;
			NeededGold = _neededGold;
			BaseRate = _baseRate;
			FailFixRate = _failFixRate;
			ExtractedFriendPoint = _extractFP;	
		}	
		
		public override string ToString ()
		{
			System.Text.StringBuilder builder = new System.Text.StringBuilder();
			
			// For grade C, level 2, material 4, gold 100, base rate 0.5, fail rate 0.1 and 7
			// points, the text is "[(C - 2) Needed(mat - 4, gold - 100) Rate(base - 0.5, fail -
			// 0.1) ExtractFP(7)]".
			builder.Append("[(");
			builder.Append(Grade.ToString());
			builder.Append(" - ");
			builder.Append(Level.ToString());
			builder.Append(") Needed(");
			builder.Append("mat - ");
			builder.Append(NeededMaterial.ToString());
			builder.Append(", gold - ");
			builder.Append(NeededGold.ToString());
			builder.Append(") Rate(");
			builder.Append("base - ");
			builder.Append(BaseRate.ToString());
			builder.Append(", fail - ");
			builder.Append(FailFixRate.ToString());
			builder.Append(") ExtractFP(");
			builder.Append(ExtractedFriendPoint.ToString());
			builder.Append(")]");
			
			return builder.ToString();
		}
	}
	
	#endregion // RuneRefineInfo

	#region EventShopMentLabels
	
	/// <summary>
	/// Field initializers run before the constructor body, so the SetVisible(true) call there
	/// always finds both sprites null and only sets the flag to true.
	/// </summary>
	[Serializable]
	public class EventShopMentLabels {
		public int PageIndex = 0;
		public SimpleSprite LeftOrCenterLebel = null;
		public SimpleSprite RightLabel = null;

		private bool m_isVisible = false;

		public EventShopMentLabels() {
			SetVisible(true);
		}

		public void SetVisible(bool _value) {
			m_isVisible = _value;
			// A sprite left unassigned is skipped, but the flag is still updated.
			if (LeftOrCenterLebel != null) LeftOrCenterLebel.gameObject.SetActive(_value);
			if (RightLabel != null) RightLabel.gameObject.SetActive(_value);
		}

		/// <summary>
		/// Returns the last value passed to SetVisible, not the sprites' own active state, which
		/// other code may have changed.
		/// </summary>
		public bool IsVisible() {
			return m_isVisible;
		}
	}
	
	#endregion
}
