/*
 * Builds 50 BaseLut tables and fills five of them, chosen by GD index constants, with 9 points
 * each. x is evenly spaced, and y is a scaled sine or cosine of i times a per-table step.
 * initBgLut must run before BgLutObj is read, and each call replaces every table.
 */
using UnityEngine;

public class BgLut : MonoBehaviour 
{
	private int TotalnoOfLut = 50;
	public BaseLut[] BgLutObj;

	public void initBgLut()
	{
		// Only tables GD.SIN_LUT0 to GD.COS_LUT1 get values below. The rest stay empty, so
		// getNumVal returns 0 for them.
		BgLutObj = new BaseLut[TotalnoOfLut];
		for(int i=0; i<TotalnoOfLut; i++ )
		{
			BgLutObj[i] = new BaseLut();
		}

		int numChars=0;
		float sep = 0.0f;
		float offset = 0.0f;

		//Lut0
		BgLutObj[GD.SIN_LUT0].setLutName(GD.SIN_LUT0);
		numChars = 9;
		sep = 1.57f;
		// offset runs from -2 to 6 over the nine points, so x goes -3, -1.5, 0 up to 9. A step of
		// 1.57 is close to a quarter turn, so y cycles near 0, 1, 0, -1.
		offset = -2;
		for(int i=0; i<numChars; i++)
		{
			float x=0.0f, y=0.0f;
			x = offset * 1.5f;
			float sinValue = i * sep;
			y = 1f * Mathf.Sin(sinValue);
			BgLutObj[GD.SIN_LUT0].addVal(x, y);
			offset++;
		}
		//Lut1
		BgLutObj[GD.SIN_LUT1].setLutName(GD.SIN_LUT1);
		numChars = 9;
		sep = 0.3f;
		offset = -2;
		for(int i=0; i<numChars; i++)
		{
			float x=0.0f, y=0.0f;
			// With a factor of 2, x runs -4, -2, 0 up to 12; the same spacing is used by the three
			// tables that follow.
			x = offset * 2f;
			float sinValue = i * sep;
			y = 3f * Mathf.Sin(sinValue);
			BgLutObj[GD.SIN_LUT1].addVal(x, y);
			offset++;
		}
		//Lut2
		BgLutObj[GD.SIN_LUT2].setLutName(GD.SIN_LUT2);
		numChars = 9;
		sep = 0.6f;
		offset = -2;
		for(int i=0; i<numChars; i++)
		{
			float x=0.0f, y=0.0f;
			x = offset * 2f;
			float sinValue = i * sep;
			y = 3f * Mathf.Sin(sinValue);
			BgLutObj[GD.SIN_LUT2].addVal(x, y);
			offset++;
		}
		//Lut3
		BgLutObj[GD.COS_LUT0].setLutName(GD.COS_LUT0);
		numChars = 9;
		// A step of 0 makes every cosine argument 0, so all nine y values are 2: a flat line.
		sep = 0f;
		offset = -2;
		for(int i=0; i<numChars; i++)
		{
			float x=0.0f, y=0.0f;
			x = offset * 2f;
			float cosValue = i * sep;
			y = 2f * Mathf.Cos(cosValue);
			BgLutObj[GD.COS_LUT0].addVal(x, y);
			offset++;
		}
		//Lut4
		BgLutObj[GD.COS_LUT1].setLutName(GD.COS_LUT1);
		numChars = 9;
		sep = 0.2f;
		offset = -2;
		for(int i=0; i<numChars; i++)
		{
			float x=0.0f, y=0.0f;
			x = offset * 2f;
			float cosValue = i * sep;
			y = 3f * Mathf.Cos(cosValue);
			BgLutObj[GD.COS_LUT1].addVal(x, y);
			offset++;
		}
	}



}
