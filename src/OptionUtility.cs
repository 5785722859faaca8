using UnityEngine;

public class OptionUtility {

	public OptionUtility() {
		throw new UnityException("static");
	}

	/// <summary>
	/// The rune's main option value at its grade and refine level: the base value plus the grade's
	/// increase for each level.
	/// </summary>
	public static float GetBaseValueByRuneGrade(int _runeID, float _baseValue, GOSRun.RuneGrade _grade, int _refineLevel) {
		return _baseValue + DBManager.Instance.GetRuneInfoByID(_runeID).OptionIncreaseValueList[_grade] * _refineLevel;
	}

	/// <summary>
	/// The option's text (its string ID is the option ID) with %v set to the value. Below the max
	/// refine level, the increase that the next level brings follows it.
	/// </summary>
	public static string CreateOptionDescriptionForRune(int _optionID, float _value, int _refineLevel, float _increasePerLevel, int _maxRefineLevel) {
		string description = DBManager.Instance.GetStringData(_optionID).Replace("%v", string.Format("{0:0.##}", _value));
		if (_refineLevel < _maxRefineLevel && _increasePerLevel > 0f) {
			description += string.Format(" (+{0:0.##})", _increasePerLevel);
		}
		return description;
	}
}
