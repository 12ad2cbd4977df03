/*
 * Draws one texture in OnGUI at a rect given as percentages of the screen, sliding it in from just
 * off one edge after initialDelay. Start computes the target rect and the start point, then
 * launches MoveLabelBy. OnGUI draws nothing until that coroutine's first step sets moveDone.
 */
using UnityEngine;
using System.Collections;

public class LabelBg : MonoBehaviour 
{
	public Texture frame;
    public int X,Y,W,H;
	public bool ignoreH = false;
	public bool ignoreW = false;
	public float initialDelay;
	
	private Rect pos;
	private Transform transform;
	private float sw,sh;
	private Vector3 orig;
	private Rect origPos;
	private Vector2 startPos, endPos;
	private float longTransitTime = 0.45f, shortTransitTime = 0.75f;
	private bool moveDone = false;
	
	public enum movFrom{
        Left,
        Right,
		Up,
		Down,
		None
    };
	public movFrom moveFrom;
	
	// Use this for initialization
	void Start () {
	
		sw = Screen.width;
		sh = Screen.height;
		// X, Y, W and H are percents of the screen. On a 1024 by 768 screen, W 10 and H 10 give
		// 102.4 by 76.8, and ignoreH turns that into 102.4 square.
		pos.x = (sw * X)/100;
		pos.y = (sh * Y)/100;
		pos.width = (sw * W)/100;
		pos.height = (sh * H)/100;
		
		if(ignoreH) 
			pos.height = pos.width;
		
		if(ignoreW) 
			pos.width = pos.height;
		
		Debug.Log("pos x=" + pos.x + ", y=" + pos.y + ", sw=" + pos.width + ", sh=" + pos.height);
		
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
		moveDone = false;
		StartCoroutine(MoveLabelBy(startPos,endPos,shortTransitTime));
	}
	
	
	
	void OnGUI()
	{
		GUI.depth = 2;
		if(moveDone) GUI.DrawTexture(pos,frame);
	}
	
	IEnumerator MoveLabelBy(Vector3 startPos,Vector2 endPos,float time)
	{
		float i = 0.0f;
		float rate = 1.0f/time;
		// origPos holds the target rect because pos has not been moved yet, so restoring it at the
		// end leaves the label at rest in place.
		origPos = pos;
		yield return new WaitForSeconds (initialDelay);
		while (i < 1.0f)
		{
			i += Time.deltaTime * rate;
			Vector3 tmpPos=Vector3.Lerp(startPos, endPos, i);
			pos.x = tmpPos.x;
			pos.y = tmpPos.y;
			// Set on the first step rather than before the delay, so the label first appears at
			// startPos and never flashes at its target during initialDelay.
			moveDone = true;
			yield return 0;
		}
		pos = origPos;
	}
}
