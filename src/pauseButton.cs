/*
 * An on-screen button drawn in OnGUI at a rect given as percentages of the screen, with frames[0]
 * for its normal look and frames[1] for its pressed look. While active, Update polls the mouse (or
 * touches when useTouch is set), and ButtonPressed and ButtonReleased update curFrame and the
 * press offset. Callers read isHit and isHitReleased. Activate slides the button in from off
 * screen through MoveButtonBy, and DeActivate slides it out through Hide, which clears active.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class pauseButton : MonoBehaviour 
{
	
	public List<Texture> frames = new List<Texture>();
    public int X,Y,W,H;
	public bool ignoreH = false;
	public bool ignoreW = false;
	public float initialDelay;
	public bool active;
	
	private Rect pos;
	private int curFrame;
	private bool hit;
	private bool hitReleased;
	private Transform transform;
	private float sw,sh,effOff;
	private Rect origPos;
	private Vector2 startPos, endPos;
	private float longTransitTime = 0.45f, shortTransitTime;
	
	public enum movFrom{
        Left,
        Right,
		Up,
		Down
    };

    public enum startOpt{
        onStart,
		onActivate
    };
	
	public movFrom moveFrom;
    public startOpt startOption;
	bool useTouch=false;
	// Use this for initialization
	void Start ()
	{
		sw = Screen.width;
		sh = Screen.height;
		pos.x = (sw * X)/100;
		pos.y = (sh * Y)/100;
		pos.width = (sw * W)/100;
		pos.height = (sh * H)/100;
		
		// One percent of screen height is the downward shift of the pressed look; on a 768-high
		// screen that is 7.68.
		effOff = (1 * sh)/100;
		
		if(ignoreH) 
			pos.height = pos.width;
		
		if(ignoreW) 
			pos.width = pos.height;
		
		// Saved before any slide, so both resetEffect and the end of MoveButtonBy return to the
		// resting rect.
		origPos = pos;
		
		hit = false;
		hitReleased = false;
		
		if(moveFrom == movFrom.Left){
			startPos.x = -150.0f;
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
		}
		
		endPos.x = pos.x;
		endPos.y = pos.y;
		
		// With onActivate, the button stays undrawn and ignores input until Activate is called.
		active = false;
		if(startOption == startOpt.onStart)
		{
			pos.x = startPos.x;
			pos.y = startPos.y;
			active = true;
			StartCoroutine(MoveButtonBy(startPos,endPos,shortTransitTime));
		}
		
	}
	
	public void Activate()
	{
		if(!active)
		{
			pos.x = startPos.x;
			pos.y = startPos.y;
			active = true;
			StartCoroutine(MoveButtonBy(startPos,endPos,shortTransitTime));
		}
	}
	
	public void DeActivate()
	{
		if(active)
		{
			pos.x = endPos.x;
			pos.y = endPos.y;
			StartCoroutine(Hide(shortTransitTime));
		}
	}

	public bool isHit()
	{
		return hit;
	}

	public bool isHitReleased()
	{
		// Read and clear: each release reports true to only one caller.
		bool hitRel = hitReleased;
		hitReleased = false;
		return hitRel;
	}

	private bool hitTest(Vector3 pt)
	{
		bool hitTest = false;
		// Input positions are measured from the bottom of the screen and GUI rects from the top,
		// so y is flipped. With sh 768, a mouse y of 700 becomes 68.
		pt.y = sh - pt.y;
		if(pos.Contains(pt)){
			hitTest = true;
		}
		return hitTest;
	}
	
	void Update(){

		if(active)
		{
			if(useTouch)
			{
				GetTouches();
			}else{
				GetClicks();
			}
		}
		
		// hit follows curFrame, so it stays true while a press that began on the button is held.
		if(curFrame == 1)
			hit = true;
		else
			hit = false;
	}
	void GetClicks(){
		if(Input.GetMouseButtonDown(0))
		{
			ButtonPressed(Input.mousePosition);
		}else if(Input.GetMouseButton(0))
		{
			// Held frames change nothing; only the press frame and the release frame reach the
			// handlers.
			return;
		}else if(Input.GetMouseButtonUp(0))
		{
			ButtonReleased(Input.mousePosition);
		}
	}

	void GetTouches(){
		//Get touches and also for each touch...
		foreach(Touch touch in Input.touches)
		{
			if(touch.phase == TouchPhase.Began)
			{
				ButtonPressed(Input.touches[0].position);
			}else if(touch.phase == TouchPhase.Canceled || touch.phase == TouchPhase.Ended)
			{
				ButtonReleased(Input.touches[0].position);
			}
		}
	}
	
	void ButtonPressed(Vector3 mp)
	{
		if(hitTest(mp)){ curFrame = 1; setEffect();}
		hitReleased = false;
	}
	
	void ButtonReleased(Vector3 mp)
	{
		// The test runs against the still-depressed rect, before resetEffect restores it. A
		// release outside the button still resets its look and frame.
		if(hitTest(Input.mousePosition)){
			hitReleased = true;
		}
		resetEffect();
		curFrame = 0;
	}
	
	void OnGUI()
	{
		GUI.depth = 1;
		if(active) GUI.DrawTexture(pos,frames[curFrame]);
	}
	
	public void setEffect()
	{
		pos.y += effOff; //Depressed
	}

	public void resetEffect()
	{
		pos = origPos; //Release
	}
	
	IEnumerator MoveButtonBy(Vector3 startPos,Vector2 endPos,float time)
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
		
		// Parks the rect at its target and clears active, so the next Activate starts again from
		// startPos.
		pos.x = endPos.x;
		pos.y = endPos.y;
		active = false;
	}
}
