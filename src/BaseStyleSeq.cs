/*
 * Keeps a flat list of (start, end) int pairs and hands them out one per call through the cursor
 * curId, which wraps to 0 after the last pair.
 */
using UnityEngine;
using System.Collections.Generic;

public class BaseStyleSeq : MonoBehaviour 
{
	private int styleName; //Number assigned to identify the styles
	private int curId;
	private List<int> styleSeq = new List<int>();	

	public BaseStyleSeq () {
	}

	public void resetId() {
		curId = 0;
	}

	public void setCurId(int val) {
		curId = val;
	}

	public int getCurId() {
		return curId;
	}

	public void addStyleSeq(int startStyle, int endStyle) {
		styleSeq.Add(startStyle);
		styleSeq.Add(endStyle);		
	}

	/// <summary>
	/// With 3 pairs and curId 2, this reads entries 4 and 5, then curId becomes 3, which is not
	/// below 3, so it wraps to 0. With no pairs the read throws before any wrap.
	/// </summary>
	public int[] getStyleSeq() {
		int[] range = new int[2];
		int valId = curId * 2;
		range[0] = styleSeq[valId];
		range[1] = styleSeq[valId+1];
		curId++;		
		if(curId>=getNumStyleSeq())
		{
			curId = 0;
		}
		return range;
	}

	public int getNumStyleSeq() {
		return styleSeq.Count/2;
	}

	public void nullObjects() {
		if (styleSeq != null) {
			styleSeq.Clear();
			styleSeq = null;
		}
	}
}
