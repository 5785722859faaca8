/*
 * Enumerations shared by the game's records. Rune grades are ordered C, B, A, so their numeric
 * values 0 to 2 rise with grade; others cover characters, tiles, labels and cloth materials.
 */
namespace GOSRun
{
	public enum RuneGrade
	{
		C,				// 하급
		B,				// 중급
		A,				// 상급
	}

	public enum CharacterName
	{
		None,
		Invalid,		// 룬을 장착하지 않음
		Boy,
		Girl,
	}

	public enum FriendRelationShipType
	{
		None,
	}

	public enum TileType
	{
		Normal,
		Hole,
		Door,
	}

	public enum ItemType
	{
		None,
	}

	public enum LabelType
	{
		None,
	}

	public enum LabelState
	{
		Normal,
		Disable,
	}

	public enum NickNameWarningType
	{
		None,
		Length,
		InvalidCharacter,
		Duplicated,
	}

	public enum ItemCategory
	{
		Item,
		Cloth,
		Rune,
	}

	public enum ClothMaterialType
	{
		Red,
		Blue,
		Green,
		Purple,
	}
}
