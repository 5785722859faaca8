/*
 * Sorts an item ID into Rune, Cloth or Item by range, checking from the top down, so zero and
 * negative IDs also come out as Rune.
 */
using UnityEngine;

public class ItemUtility {

	// ID 범위: 룬 1 ~ 1000, 의상 1001 ~ 10000, 아이템 10001 ~
	private const int MAX_RUNE_ID = 1000;
	private const int MAX_CLOTH_ID = 10000;

	public ItemUtility() {
		throw new UnityException("static");
	}

	public static GOSRun.ItemCategory GetItemCategoryByItemID(int _id) {
		if (_id > MAX_CLOTH_ID) {
			return GOSRun.ItemCategory.Item;
		}
		return _id > MAX_RUNE_ID ? GOSRun.ItemCategory.Cloth : GOSRun.ItemCategory.Rune;
	}
}
