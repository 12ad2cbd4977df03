/*
 * Keeps a style's character entries in five row lists, each entry stored as four consecutive ints:
 * column, row, name and charRpath. addChars files an entry by its row, and getNumChars and
 * getChars read entries back by row and index. getFirstCharName and getLastCharName scan all five
 * rows through those two readers to find the name at the smallest or largest column. After
 * nullObjects the lists are null, so any later call throws.
 */
using UnityEngine;
using System.Collections.Generic;

public class BaseStylesHorz : MonoBehaviour 
{
	private int styleName; //Number assigned to identify the styles
	private List<int> charsRow0 = new List<int>();
	private List<int> charsRow1 = new List<int>();
	private List<int> charsRow2 = new List<int>();
	private List<int> charsRow3 = new List<int>();
	private List<int> charsRow4 = new List<int>();

	public BaseStylesHorz () {
	}

	public void setStyleName(int name) {
		styleName = name;
	}

	public int getStyleName() {
		return styleName;
	}

	/// <summary>
	/// A startRow outside 0 to 4 matches no case, and the entry is dropped without notice.
	/// </summary>
	public void addChars(int startCol, int startRow, int charName, int charRpath) {
		switch(startRow)
		{
		case 0:
			charsRow0.Add(startCol);
			charsRow0.Add(startRow);
			charsRow0.Add(charName);
			charsRow0.Add(charRpath);
			break;
		case 1:
			charsRow1.Add(startCol);
			charsRow1.Add(startRow);
			charsRow1.Add(charName);
			charsRow1.Add(charRpath);
			break;
		case 2:
			charsRow2.Add(startCol);
			charsRow2.Add(startRow);
			charsRow2.Add(charName);
			charsRow2.Add(charRpath);
			break;
		case 3:
			charsRow3.Add(startCol);
			charsRow3.Add(startRow);
			charsRow3.Add(charName);
			charsRow3.Add(charRpath);
			break;
		case 4:
			charsRow4.Add(startCol);
			charsRow4.Add(startRow);
			charsRow4.Add(charName);
			charsRow4.Add(charRpath);
			break;
		}
	}

	/// <summary>
	/// Counts four-int entries; any rowNo outside 0 to 4 gives 0.
	/// </summary>
	public int getNumChars(int rowNo) {
		int val=0; 
		if(rowNo==0)
		{
			val = charsRow0.Count/4;
		}
		if(rowNo==1)
		{
			val = charsRow1.Count/4;
		}		
		if(rowNo==2)
		{
			val = charsRow2.Count/4;
		}		
		if(rowNo==3)
		{
			val = charsRow3.Count/4;
		}		
		if(rowNo==4)
		{
			val = charsRow4.Count/4;
		}
		return val;
	}

	/// <summary>
	/// Only the first four slots are filled, so entry[4] is always 0. A rowNo outside 0 to 4
	/// returns all zeros, and an id at or past the row's count throws ArgumentOutOfRangeException.
	/// </summary>
	public int[] getChars(int rowNo, int id) {		
		int[] entry = new int[5];
		int valId = id * 4;		
		if(rowNo==0)
		{
			entry[0] = charsRow0[valId];
			entry[1] = charsRow0[valId+1];
			entry[2] = charsRow0[valId+2];
			entry[3] = charsRow0[valId+3];						
		}
		if(rowNo==1)
		{
			entry[0] = charsRow1[valId];
			entry[1] = charsRow1[valId+1];
			entry[2] = charsRow1[valId+2];
			entry[3] = charsRow1[valId+3];						
		}		
		if(rowNo==2)
		{
			entry[0] = charsRow2[valId];
			entry[1] = charsRow2[valId+1];
			entry[2] = charsRow2[valId+2];
			entry[3] = charsRow2[valId+3];						
		}
		if(rowNo==3)
		{
			entry[0] = charsRow3[valId];
			entry[1] = charsRow3[valId+1];
			entry[2] = charsRow3[valId+2];
			entry[3] = charsRow3[valId+3];						
		}
		if(rowNo==4)
		{
			entry[0] = charsRow4[valId];
			entry[1] = charsRow4[valId+1];
			entry[2] = charsRow4[valId+2];
			entry[3] = charsRow4[valId+3];						
		}
		return entry;
	}

	public int getFirstCharName() {
		int[] entry = new int[4];
		int charCol = 0;
		int charRow = 0;
		int charName  = 0; 
		int charRpath = 0;
		int numChars = 0;
		// The starting bound of 100 means only columns below 100 can win. The strict < keeps the
		// first entry found on ties, in row order. Example: column 5 in row 1 and column 3 in row
		// 2 give row 2's name. With no qualifying entry the result is 0.
		int charFirstCol = 100;
		int charFirstName = 0;
		for(int i=0; i<5 ; i++)
		{
			numChars = getNumChars(i);
			for(int j=0; j<numChars ; j++)
			{
				entry = getChars(i, j);
				charCol  = entry[0];
				charRow = entry[1];
				charName = entry[2];
				charRpath = entry[3];
				if(charCol<charFirstCol)
				{
					charFirstCol = charCol;
					charFirstName = charName;
				}
			}
		} 
		return charFirstName;
	}

	public int getLastCharName() {
		int[] entry = new int[4];
		int charCol = 0;
		int charRow = 0;
		int charName  = 0; 
		int charRpath = 0;
		int numChars = 0;
		// Starting at 0 with a strict > means entries at column 0 are never chosen. Ties keep the
		// first entry found, and with nothing above 0 the result is 0.
		int charLastCol = 0;
		int charLastName = 0;
		for(int i=0; i<5 ; i++)
		{
			numChars = getNumChars(i);
			for(int j=0; j<numChars ; j++)
			{
				entry = getChars(i, j);
				charCol  = entry[0];
				charRow = entry[1];
				charName = entry[2];
				charRpath = entry[3];
				if(charCol>charLastCol)
				{
					charLastCol = charCol;
					charLastName = charName;
				}
			}
		} 
		return charLastName;
	}

	/// <summary>
	/// Each list is cleared and then dropped; the null checks make a second call do nothing.
	/// </summary>
	public void nullObjects() {
		if (charsRow0 != null) {
			charsRow0.Clear();
			charsRow0 = null;
		}
		if (charsRow1 != null) {
			charsRow1.Clear();
			charsRow1 = null;
		}
		if (charsRow2 != null) {
			charsRow2.Clear();
			charsRow2 = null;
		}
		if (charsRow3 != null) {
			charsRow3.Clear();
			charsRow3 = null;
		}
		if (charsRow4 != null) {
			charsRow4.Clear();
			charsRow4 = null;
		}
	}
}
