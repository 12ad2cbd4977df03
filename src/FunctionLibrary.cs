using UnityEngine;
using System;
using System.Collections;

/// <summary>
/// Coroutines the menus start to move, show and time their parts.
/// </summary>
public static class FunctionLibrary {
	/// <summary>
	/// Moves element by the given amount over time seconds.
	/// </summary>
	public static IEnumerator MoveElementBy (Transform element, Vector2 by, float time) {
		Vector3 start = element.position;
		Vector3 end = start + (Vector3)by;
		float i = 0.0f;
		float rate = 1.0f / time;
		while (i < 1.0f) {
			i += Time.deltaTime * rate;
			element.position = Vector3.Lerp (start, end, i);
			yield return 0;
		}
	}

	public static IEnumerator ChangeEnabledState (GameObject element, bool state, float delay) {
		yield return new WaitForSeconds (delay);
		element.SetActive (state);
	}

	public static IEnumerator CallWithDelay (Action<int> method, int value, float delay) {
		yield return new WaitForSeconds (delay);
		method (value);
	}
}
