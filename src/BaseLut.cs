/*
 * Keeps a numbered table of (x, y) float pairs in one flat list, with x at an even index and its y
 * right after, so getNumVal counts pairs and getX or getY read pair id.
 */
using UnityEngine;
using System.Collections.Generic;

public class BaseLut : MonoBehaviour 
{
	private int lutName; //Number assigned to identify the lut's
	private List<float> values = new List<float>();

	public BaseLut () {
	}

	public void setLutName(int name) {
		lutName = name;
	}

	public int getLutName() {
		return lutName;
	}

	public void addVal(float x, float y) {
		values.Add(x);
		values.Add(y);
	}

	public int getNumVal() {
		return values.Count/2;
	}

	public float getX(int id) {
		return values[id * 2];
	}

	public float getY(int id) {
		return values[id * 2+1];
	}

	public void nullObjects() {
		if (values != null) {
			values.Clear();
			values = null;
		}
	}
}
