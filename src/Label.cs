/*
 * Draws a texture as an IMGUI label placed in percentages of the screen. It slides in from an
 * off-screen edge when activated and back out when deactivated. Start converts the layout and
 * picks the start and end points. Activate and DeActivate start the MoveLabelBy and Hide
 * coroutines, which move pos each frame while OnGUI draws it.
 */
using UnityEngine;
using System.Collections;

public class Label : MonoBehaviour {
	public Texture frame;
	public int X;
	public int Y;
	public int W;
	public int H;
	public int depth;
	public bool ignoreH = false;
	public bool ignoreW = false;
	public float initialDelay;
	public movFrom moveFrom = 0;
	public startOpt startOption = 0;

	private Rect pos = new Rect (0, 0, 0, 0);
	private float sw;
	private float sh;
	private Vector3 orig;
	private Rect origPos = new Rect(0,0,0,0);
	private Vector2 startPos = new Vector2(0,0);
	private Vector2 endPos = new Vector2(0,0);
	private float shortTransitTime = 0.65f;
	private bool enabled = false;

	public enum startOpt {onStart,onActivate};
	public enum movFrom {Left,Right,Up,Down,None}

	// Use this for initialization
	void Start () {
		sw = Screen.width;
		sh = Screen.height;
		// Values are percentages of the screen: on an 800x480 screen, X=10 and W=20 give x=80 and
		// width=160 pixels.
		pos.x = (sw * X)/100.0f;
		pos.y = (sh * Y)/100.0f;
		pos.width = (sw * W)/100.0f;
		pos.height = (sh * H)/100.0f;
		// ignoreH makes a square from the width and ignoreW makes one from the height; with both
		// set, both sides equal the width.
		if (ignoreH) {
			pos.height= pos.width;
		}
		if (ignoreW) {
			pos.width = pos.height;
		}
		origPos = pos;
		// Start points lie 100 pixels beyond the chosen edge, on the same row or column as the
		// final place; with None the label does not move.
		if (moveFrom == movFrom.Left) {
			startPos.x = -100;
			startPos.y = pos.y;
		} else if (moveFrom == movFrom.Right) {
			startPos.x = Screen.width + 100;
			startPos.y = pos.y;
		} else if (moveFrom == movFrom.Up) {
			startPos.x = pos.x;
			startPos.y = -100;
		} else if (moveFrom == movFrom.Down) {
			startPos.x = pos.x;
			startPos.y = Screen.height + 100;
		} else if (moveFrom == movFrom.None) {
			startPos.x = pos.x;
			startPos.y = pos.y;
		}
		endPos.x = pos.x;
		endPos.y = pos.y;
		enabled = false;
		if (startOption == startOpt.onStart) {
			pos.x = startPos.x;
			pos.y = startPos.y;
			enabled = true;
			StartCoroutine(MoveLabelBy(startPos,endPos,shortTransitTime));
		}
	}
	/// <summary>
	/// Starts only when hidden, so calling it every frame does not restart the slide.
	/// </summary>
	public void Activate() {
		if (!enabled) {
			pos.x = startPos.x;
			pos.y = startPos.y;
			enabled = true;
			StartCoroutine(MoveLabelBy(startPos,endPos,shortTransitTime));
		}
	}
	public void fadeOverlay(SpriteRenderer overlay){
		StartCoroutine (FadeScreen (overlay, shortTransitTime, 0));
	}
	public void DeActivate() {
		if (enabled) {
			pos.x = endPos.x;
			pos.y = endPos.y;
			StartCoroutine(Hide(shortTransitTime));
		}
	}
	void OnGUI() {
		GUI.depth = depth;
		if (enabled)
			GUI.DrawTexture(pos, frame);
	}

	/// <summary>
	/// Waits initialDelay, then lerps from start to end. rate is 1/time, so the slide takes time
	/// seconds of scaled time and freezes while Time.timeScale is 0. It ends by restoring origPos
	/// exactly.
	/// </summary>
	IEnumerator MoveLabelBy(Vector3 startPos, Vector2 endPos, float time)
	{
		float i = 0.0f;
		float rate = 1.0f / time;
		yield return new WaitForSeconds(initialDelay);
		while( i < 1.0 )
		{
			i += Time.deltaTime * rate;
			Vector3 tmpPos = Vector3.Lerp(startPos, endPos, i);
			pos.x = tmpPos.x;
			pos.y = tmpPos.y;
			yield return 0;
		}
		pos = origPos;
	}
	/// <summary>
	/// Slides back to the start point, then parks pos at the end point and stops drawing, so the
	/// next Activate begins from a known state.
	/// </summary>
	IEnumerator Hide(float time) {
		float i = 0.0f;
		float rate = 1.0f / time;
		while( i < 1.0 )
		{
			i += Time.deltaTime * rate;
			Vector3 tmpPos = Vector3.Lerp(endPos, startPos, i);
			pos.x = tmpPos.x;
			pos.y = tmpPos.y;
			yield return 0;
		}
		pos.x = endPos.x;
		pos.y = endPos.y;
		enabled = false;
	}

	/// <summary>
	/// Lerps only alpha toward the target and keeps the colour; fadeOverlay fades to 0.
	/// </summary>
	public IEnumerator FadeScreen(SpriteRenderer overlay,float time, float to) {
		float i = 0.0f;
		float rate = 1.0f / time;
		Color start = overlay.color;
		Color end = new Color(start.r, start.g, start.b, to);
		while (i < 1.0) {
			i += Time.deltaTime * rate;
			overlay.color = Color.Lerp(start, end, i);
			yield return 0;
		}
	}
}
