/*
 * Draws a screen-space GUI button whose rectangle is given as percentages of the screen, slides it
 * in or out along a straight path, and reports presses and releases. Start converts the
 * percentages to pixels and works out the off-screen start point and the resting end point.
 * Activate and DeActivate run the MoveButtonBy and Hide coroutines, which rewrite pos every frame.
 * While the button is active, Update polls the mouse or touches, and ButtonPressed and
 * ButtonReleased set flags and the frame index that OnGUI draws. isHitPressed and isHitReleased
 * clear their flag when read, so each event is seen by only one caller.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;



public class Button : MonoBehaviour
{
	public enum startOpt
	{
		onStart,
		onActivate
	}
	
	public enum movFrom
	{
		Left,
		Right,
		Up,
		Down,
		None
	}
	
	//button position and size x,y  values are in %(0-100) and not in screen pixels 
	public int X;
	public int Y;
	public int W;
	public int H;
	public bool ignoreH = false;
	public bool ignoreW = false;
	public List<Texture> frames = new List<Texture>();
	
	public float initialDelay = 0;
	public movFrom moveFrom;
	//if none, button will be placed initially 
	public startOpt startOption;
	
	float shortTransitTime = 0.65f;
	float longTransitTime = 0.45f;
	
	
	Rect pos;
	int curFrame;
	bool hit;
	bool hitReleased;
	bool hitPressed;
	
	Transform transform;
	float sw;
	float sh;
	float effOff;
	
	Rect origPos;
	Vector2 startPos;
	Vector2 endPos;
	
	public bool active;
	
	bool useTouch = false;
	
	
	
	/// <summary>
	/// Start sets this, so it refers to whichever Button ran Start last.
	/// </summary>
	public static Button instance;
	
	// Use this for initialization
	void Start()
	{ 
		
		instance=this;

		sw = Screen.width;
		sh = Screen.height;
		// On a 1920x1080 screen, X=10 gives pos.x=192 and W=20 gives a width of 384; sw is a
		// float, so nothing is truncated.
		pos.x = sw * X / 100;
		pos.y = sh * Y / 100;
		pos.width = sw * W / 100;
		pos.height = sh * H / 100;
		
		effOff = 1f * sh / 100;
		
		//taking width value for both width and height
		if (ignoreH)
		{
			// When both flags are set, the height takes the width and the width then takes that
			// same value back, so the result is a square as wide as W.
			pos.height = pos.width;
		}
		if (ignoreW)
		{
			pos.width = pos.height;
		}
		
		// This is the resting rectangle; resetEffect and the end of MoveButtonBy snap pos back to
		// it.
		origPos = pos;
		hit = false;
		hitReleased = false;
		
		if (moveFrom == movFrom.Left)
		{
			startPos.x = -250;
			startPos.y = pos.y;
		}
		else if (moveFrom == movFrom.Right)
		{
			startPos.x = Screen.width + 100;
			startPos.y = pos.y;
		}
		else if (moveFrom == movFrom.Up)
		{
			startPos.x = pos.x;
			startPos.y = -100;
		}
		else if (moveFrom == movFrom.Down)
		{
			startPos.x = pos.x;
			startPos.y = Screen.height + 100;
		}
		else if (moveFrom == movFrom.None)
		{
			startPos.x = pos.x;
			startPos.y = pos.y;
		}
		
		endPos.x = pos.x;
		endPos.y = pos.y;
		active = false;
		// onStart slides the button in at once, while onActivate keeps it hidden and inactive
		// until Activate is called.
		if (startOption == startOpt.onStart)
		{
			pos.x = startPos.x;
			pos.y = startPos.y;
			active = true;
			
			StartCoroutine(MoveButtonBy(startPos, endPos, shortTransitTime));
		}
	}
	
	public void Activate()
	{
		// The guard stops a second call from restarting the slide while the button is already
		// shown.
		if (!active)
		{
			pos.x = startPos.x;
			pos.y = startPos.y;
			active = true;
			
			StartCoroutine(MoveButtonBy(startPos, endPos, shortTransitTime));
		}
	}
	
	public void DeActivate()
	{
		if (active)
		{
			pos.x = endPos.x;
			pos.y = endPos.y;			
			
			// Hide moves the button back toward startPos and clears active only when it finishes,
			// so input is still polled during the slide out.
			StartCoroutine(Hide(shortTransitTime));
		}
	}
	public bool isHit()
	{
		return hit;
	}
	
	public bool isHitPressed()
	{
		// This is read-and-clear, so a press is reported once.
		bool r = hitPressed;
		hitPressed = false;
		
		return r;
	}
	
	public bool isHitReleased()
	{
		bool r = hitReleased;
		hitReleased = false;
		
		return r;
	}
	
	bool hitTest(Vector3 pt)
	{
		bool hitTest = false;
		// Input positions count y up from the bottom of the screen, but GUI rectangles count it
		// down from the top, so y is flipped before the test.
		pt.y = sh - pt.y;
		
		if (pos.Contains(pt))
		{
			hitTest = true;
		}
		
		return hitTest;
	}
	
	void Update()
	{
		if (active)
		{
			if (useTouch)
			{ 
				GetTouches();
			}
			else
			{
				GetClicks();
			}
		}
		
		// hit stays true from a press on the button until the next release anywhere.
		if (curFrame == 1)
		{
			hit = true;
		}
		else
		{
			hit = false;
		}
	}
	
	void GetClicks()
	{
		// The empty held branch means nothing happens on frames where the button is only held
		// down.
		if (Input.GetMouseButtonDown(0))
		{
			ButtonPressed(Input.mousePosition);
		}
		else if (Input.GetMouseButton(0))
		{
		}
		else if (Input.GetMouseButtonUp(0))
		{
			ButtonReleased(Input.mousePosition);
		}
	}
	
	void GetTouches()
	{
		foreach (Touch touch in Input.touches)
		{
			if (touch.phase == TouchPhase.Began)
			{
				ButtonPressed(Input.touches [0].position);
			}
			else if (touch.phase == TouchPhase.Moved)
			{
			}
			else if (touch.phase == TouchPhase.Canceled || touch.phase == TouchPhase.Ended)
			{
				ButtonReleased(Input.touches [0].position);
			}
		}
	}
	
	void ButtonPressed(Vector3 mp)
	{
		if (hitTest(mp))
		{
			hitPressed = true;
			curFrame = 1;
			setEffect();
		}
		
		// Any press, even outside the button, discards a release that has not been read yet.
		hitReleased = false;
	}
	
	void ButtonReleased(Vector3 mp)
	{
		if (hitTest(Input.mousePosition))
		{
			hitReleased = true;
		}
		
		resetEffect();
		// The frame resets on every release, wherever the pointer is.
		curFrame = 0;
	}
	
	void OnGUI()
	{
		GUI.depth = -1;
		if (active)
		{	
			// Once the button is pressed, curFrame is 1, so frames needs at least two textures.
			GUI.DrawTexture(pos, frames [curFrame]);
		}
	}
	
	public void setEffect()
	{
		pos.y = pos.y;
	}
	
	public void resetEffect()
	{
		pos = origPos;
	}
	
	IEnumerator MoveButtonBy(Vector3 startPos, Vector2 endPos, float time)
	{
		float i = 0.0f;
		// With time 0.65 at 60 fps, i grows by about 0.026 per frame and reaches 1 after roughly
		// 39 frames; Lerp clamps any overshoot.
		float rate = 1.0f / time;
		yield return new WaitForSeconds(initialDelay);
		
		while (i < 1.0)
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
	/// Unlike MoveButtonBy, Hide does not wait for initialDelay.
	/// </summary>
	IEnumerator Hide(float time)
	{
		float i = 0.0f;
		float rate = 1.0f / time;
		while (i < 1.0)
		{
			i += Time.deltaTime * rate;
			Vector3 tmpPos = Vector3.Lerp(endPos, startPos, i);
			pos.x = tmpPos.x;
			pos.y = tmpPos.y;	
			
			yield return 0;
		}
		pos.x = endPos.x;
		pos.y = endPos.y;
		active = false;
	}
}
