/*
 * Adds an extension method converting a float from degrees to radians.
 */
using UnityEngine;

public static class FloatExtension {

	public static float Deg2Rad(this float _degree) {
		return _degree * Mathf.Deg2Rad;
	}
}
