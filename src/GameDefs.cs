/*
 * Declares screen-placement and size options for ads, plus the static class GD, which holds
 * integer constants used as IDs, theme numbers and lookup-table indices. The constants fall into
 * several separate groups that reuse the same small numbers. For example, TOP, DOWN, COL0,
 * GND0_S0, FOREST_GREEN and SIN_LUT0 are all 0, so a value alone does not say which group it came
 * from.
 */
using UnityEngine;

public enum AdHorizontalPositions
{
	CENTER_HORIZONTAL,
	LEFT,
	RIGHT
}

public enum AdSizes
{
	BANNER,
	IAB_MRECT,
	IAB_BANNER,
	IAB_LEADERBOARD,
	SMART_BANNER
}

public enum AdVerticalPositions
{
	TOP,
	BOTTOM,
	CENTER_VERTICAL
}

public static class GD {
	
	public const int DOWN			= 0;

	public const int TOP 			= 0;
	public const int SUBT 			= 1;
	public const int MID 			= 2;
	public const int SUBB	 		= 3;
	public const int BOT			= 4;

	public const int COL0 			= 0;
	public const int COL1 			= 1;
	public const int COL2 			= 2;
	public const int COL3 			= 3;
	public const int COL4 			= 4;
	public const int COL5 			= 5;
	public const int COL6 			= 6;
	public const int COL7 			= 7;

	/// <summary>
	/// GND values come in four groups of four consecutive numbers covering 0–15, so each value
	/// equals group * 4 + S. For example, GND2_S3 = 2 * 4 + 3 = 11.
	/// </summary>
	public const int GND0_S0 		= 0;
	public const int GND0_S1		= 1;
	public const int GND0_S2		= 2;
	public const int GND0_S3        = 3;

	public const int GND1_S0 		= 4;
	public const int GND1_S1		= 5;
	public const int GND1_S2		= 6;
	public const int GND1_S3        = 7;
	
	public const int GND2_S0 		= 8;
	public const int GND2_S1		= 9;
	public const int GND2_S2		= 10;
	public const int GND2_S3        = 11;
	
	public const int GND3_S0 		= 12;
	public const int GND3_S1		= 13;
	public const int GND3_S2		= 14;
	public const int GND3_S3        = 15;
	
	/// <summary>
	/// LGND values have two per group starting at 32, so each value equals 32 + group * 2 + S. For
	/// example, LGND3_S1 = 32 + 6 + 1 = 39.
	/// </summary>
	public const int LGND0_S0 		= 32;
	public const int LGND0_S1		= 33;

	public const int LGND1_S0 		= 34;
	public const int LGND1_S1		= 35;
	
	public const int LGND2_S0 		= 36;
	public const int LGND2_S1		= 37;
	
	public const int LGND3_S0 		= 38;
	public const int LGND3_S1		= 39;
	
	public const int LGND4_S0 		= 40;
	public const int LGND4_S1		= 41;

	/// <summary>
	/// ROCK, TREE, POWER, the coin groups and EP fill 16–31, between the GND and LGND ranges.
	/// Together these IDs cover 0–41 with no gaps and no repeated value.
	/// </summary>
	public const int ROCK0 			= 16;
	public const int ROCK1 			= 17;
	
	public const int TREE0 			= 18;
	public const int TREE1 			= 19;
	
	public const int POWER_2X 		= 20;
	public const int POWER_MAGNET 	= 21;
	public const int POWER_TRANSFORM = 22;

	public const int GND0_COINGRP_LIN 	= 23;
	public const int GND0_COINGRP_GIG_GAG = 24;
	public const int GND1_COINGRP_LIN 	= 25;
	public const int GND1_COINGRP_RND 	= 26;
	public const int GND2_COINGRP_LIN 	= 27;
	public const int GND2_COINGRP_RND 	= 28;
	public const int GND3_COINGRP_LIN 	= 29;
	public const int GND3_COINGRP_RND 	= 30;

	public const int EP				= 31;
	
	//themes
	public const int FOREST_GREEN 	= 0;
	public const int SNOW_WHITE 	= 1;
	public const int FIRE_BROWN 	= 2;

	//art gen luts
	public const int SIN_LUT0 = 0;
	public const int SIN_LUT1 = 1;
	public const int SIN_LUT2 = 2;
	/// <summary>
	/// The COS indices continue from the SIN ones, so the six table indices are distinct from one
	/// another, 0–5.
	/// </summary>
	public const int COS_LUT0 = 3;
	public const int COS_LUT1 = 4;
	public const int COS_LUT2 = 5;

}
