using UnityEngine;

public class GUITextRevisionUtility {

	public GUITextRevisionUtility() {
		throw new UnityException("static");
	}

	/// <summary>
	/// The viewport position (0 to 1) of a UI world position, which is in pixels with the screen
	/// centre at 0.
	/// </summary>
	public static Vector3 RevisionWorldPosForGUIText(Vector3 _worldPos) {
		return new Vector3(_worldPos.x / Screen.width + 0.5f, _worldPos.y / Screen.height + 0.5f, _worldPos.z);
	}
}
