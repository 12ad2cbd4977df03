/*
 * Uses the same percent-of-screen layout as the button, drawing one fixed texture at the
 * inspector's depth while enabled. Activate and DeActivate slide the label between startPos and
 * its target. fadeOverlay fades a given SpriteRenderer to transparent over shortTransitTime.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// OnGUI image that optionally slides in from off screen. With None it is drawn in place at once.
/// </summary>
public class pauseLabel : MonoBehaviour 
{
	public Texture frame;
    public int X,Y,W,H,depth;
	public bool ignoreH = false;
	public bool ignoreW = false;
	public float initialDelay;
	
	private Rect pos;
	private float sw,sh;
	private Vector3 orig;
	private Rect origPos;
	private Vector2 startPos, endPos;
	private float shortTransitTime;
	/// <summary>
	/// This field hides the inherited Behaviour.enabled, so inside this class enabled only gates
	/// drawing and does not switch the component off.
	/// </summary>
	private bool enabled;
	public enum movFrom{
        Left,
        Right,
		Up,
		Down,
		None
    };

    public enum startOpt{
        onStart,
		onActivate
    };
	
	public movFrom moveFrom;
    public startOpt startOption;
	
	// Use this for initialization
	void Start ()
	{
		sw = Screen.width;
		sh = Screen.height;
		pos.x = (sw * X)/100;
		pos.y = (sh * Y)/100;
		pos.width = (sw * W)/100;
		pos.height = (sh * H)/100;
		
		if(ignoreH) 
			pos.height = pos.width;
		
		if(ignoreW) 
			pos.width = pos.height;
		
		// The rest rect, restored when the slide in ends.
		origPos = pos;
		
		if(moveFrom == movFrom.Left){
			startPos.x = -100.0f;
			startPos.y = pos.y;
		}else if(moveFrom == movFrom.Right){
			startPos.x = Screen.width + 100;
			startPos.y = pos.y;
		}else if(moveFrom == movFrom.Up){
			startPos.x = pos.x;
			startPos.y = -100.0f;
		}else if(moveFrom == movFrom.Down){
			startPos.x = pos.x;
			startPos.y = Screen.height + 100;
		}else if(moveFrom == movFrom.None){
			startPos.x = pos.x;
			startPos.y = pos.y;
		}
		
		endPos.x = pos.x;
		endPos.y = pos.y;
		
		enabled = false;
		if(startOption == startOpt.onStart)
		{
			// During initialDelay the label is already drawn at startPos, which lies off screen
			// unless moveFrom is None.
			pos.x = startPos.x;
			pos.y = startPos.y;
			enabled = true;
			StartCoroutine(MoveLabelBy(startPos,endPos,shortTransitTime));
		}
	}

	public void Activate()
	{
		if(!enabled)
		{
			pos.x = startPos.x;
			pos.y = startPos.y;
			enabled = true;
			StartCoroutine(MoveLabelBy(startPos,endPos,shortTransitTime));
		}
	}

	public void fadeOverlay(SpriteRenderer overlay)
	{
		StartCoroutine(FadeScreen(overlay, shortTransitTime, 0.0f));
	}

	public void DeActivate()
	{
		// Does nothing unless enabled; the label keeps being drawn until Hide finishes.
		if(enabled)
		{
			pos.x = endPos.x;
			pos.y = endPos.y;
			StartCoroutine(Hide(shortTransitTime));
		}
	}
	
	void OnGUI()
	{
		// Lower GUI.depth values are drawn in front of higher ones.
		GUI.depth = depth;
		if(enabled) GUI.DrawTexture(pos,frame);
	}
	
	IEnumerator MoveLabelBy(Vector3 startPos,Vector2 endPos,float time)
	{
		float i = 0.0f;
		float rate = 1.0f/time;
		yield return new WaitForSeconds (initialDelay);
		while (i < 1.0f)
		{
			i += Time.deltaTime * rate;
			Vector3 tmpPos=Vector3.Lerp(startPos, endPos, i);
			pos.x = tmpPos.x;
			pos.y = tmpPos.y;
			yield return 0;
		}
		pos = origPos;
	}
	
	IEnumerator Hide(float time)
	{
		float i = 0.0f;
		float rate = 1.0f/time;
		while (i < 1.0f)
		{
			i += Time.deltaTime * rate;
			Vector3 tmpPos=Vector3.Lerp(endPos, startPos, i);
			pos.x = tmpPos.x;
			pos.y = tmpPos.y;
			yield return 0;
		}
		pos.x = endPos.x;
		pos.y = endPos.y;
		// Clearing enabled stops drawing and lets Activate run again.
		enabled = false;
	}

	public IEnumerator FadeScreen(SpriteRenderer overlay, float time, float to)
	{
		float i = 0.0f;
		float rate = 1.0f/time;
		Color start = overlay.color;
		// Only alpha changes. Color.Lerp clamps i, so the last step lands exactly on the target.
		// For example, a start alpha of 0.8 is 0.4 at i 0.5 and ends at 0.
		Color end = new Color(start.r, start.g, start.b, to);
		
		while (i < 1.0f)
		{
			i += Time.deltaTime * rate;
			overlay.color = Color.Lerp(start, end, i);
			yield return 0;
		}
	}
}
