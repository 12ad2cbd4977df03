/*
 * While active, draws value as a row of digit textures, one pos-sized cell per digit. frames[d] is
 * drawn for digit d, so frames needs ten entries in digit order.
 */
using UnityEngine;
using System.Collections.Generic;

public class NumLabel : MonoBehaviour
{
	
	public List<Texture> frames = new List<Texture>();
	public int value;
	public int X,Y,W,H;
	public bool ignoreH,ignoreW;
    private Rect pos;
	private int curFrame,frmCnt,modCnt = 4;
	private Rect lp;
	private string str;
	private float sw,sh;
	private bool active;
	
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
	}
	
	public void Activate()
	{
		if(!active)
		{
			curFrame = 0;
			active = true;
		}
	}
	
	public void DeActivate()
	{
		if(active)
		{
			active = false;
		}
	}
	
	void OnGUI()
	{
		if(active == true) 
		{
			GUI.depth = -1;
			str = value.ToString();
			lp = pos;
			int v = 0;
			for(int i = 0;i < str.Length;i++)
			{
				// value must be zero or more, because a '-' character would make int.Parse throw.
				// For 205 the cells are frames 2, 0 and 5 at x, x+w and x+2w.
				v = int.Parse(str[i].ToString());
				GUI.DrawTexture( lp,frames[v] );
				lp.x += lp.width;
			}
		}
	}
}
