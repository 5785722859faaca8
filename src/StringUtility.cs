using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;

public class StringUtility {

	public StringUtility() {
		throw new UnityException("static");
	}

	/// <summary>
	/// The indexes of the characters that are not single-byte; they count twice in an ID's length.
	/// </summary>
	public static List<int> GetOtherCharacterIndex(string _text) {
		List<int> indexList = new List<int>();
		for (int i = 0; i < _text.Length; i++) {
			if (_text[i] > 0x7F) {
				indexList.Add(i);
			}
		}
		return indexList;
	}

	/// <summary>
	/// True when the text holds only letters and digits; spaces are left to their own rule.
	/// </summary>
	public static bool HasValidCharacter(string _text) {
		return Regex.IsMatch(_text, "^[A-Za-z0-9 ]*$");
	}
}
