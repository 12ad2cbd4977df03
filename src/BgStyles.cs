/*
 * Builds the layout data for a level in two tables: StyleSeq, a list of integer pairs whose bounds
 * run from 1 to 38, and BgStyleObj, whose segments 0 to 38 each get pieces placed by column and
 * row and closed by GD.EP. Start only publishes the component through the static instance, and
 * neither table is built until a caller runs initStyleSeq and initBgStyles. The two init methods
 * share no state, so either can run first. Each builds new objects and replaces the old ones, so
 * calling one again resets its table rather than adding to it.
 */
using UnityEngine;

public class BgStyles : MonoBehaviour {

	/// <summary>
	/// Indexed by segment number. initBgStyles sizes it to TotalnoOfStyles and fills segments 0 to
	/// 38; slots 39 to 49 are constructed but get no setStyleName or addChars call.
	/// </summary>
	public BaseStylesHorz[] BgStyleObj;
	/// <summary>
	/// Replaced whole by each initStyleSeq call. Start does not build it, so it keeps whatever it
	/// held until initStyleSeq runs.
	/// </summary>
	public BaseStyleSeq StyleSeq;
	/// <summary>
	/// Set in Start, and by BgWorld for the styles it makes, so callers reach the level's styles.
	/// </summary>
	public static BgStyles instance;
	/// <summary>
	/// Sets only the array length. It must stay at least 39, because initBgStyles writes
	/// BgStyleObj[38] directly, and at 38 or less that write throws IndexOutOfRangeException.
	/// Raising it only adds empty slots.
	/// </summary>
	private int TotalnoOfStyles=50;
	// Use this for initialization
	void Start () {
		// Every BgStyles writes itself here in Start, so with two active components the one whose
		// Start runs last wins. Before any Start runs, the field is null.
		instance = this;
	}
	
	/// <summary>
	/// Pairs reach addStyleSeq in the order written, and reordering the calls changes that order.
	/// Every pair has its lower bound first, and pairs such as (5,5) and (11,11) give one number as
	/// both bounds.
	/// </summary>
	public void initStyleSeq(){
		StyleSeq = new BaseStyleSeq();
		// Opening run: (1,5) three times, then (5,5) and (6,6), and then the long-ground ranges
		// (34,36) and (37,38).
		StyleSeq.addStyleSeq(1,5);
		StyleSeq.addStyleSeq(1,5);
		StyleSeq.addStyleSeq(1,5);
		StyleSeq.addStyleSeq(5,5);
		StyleSeq.addStyleSeq(6,6);
		// Ranges 31 to 38 hold the segments built around GD.POWER_TRANSFORM and the long grounds.
		// They are mixed in between the runs drawn from 1 to 20.
		StyleSeq.addStyleSeq(34,36);
		StyleSeq.addStyleSeq(37,38);
		// From here the bounds climb in steps, 7-11, 11, 12, 12-15, 16-20, then the wider 12-20.
		// This first pass has (31,33) slipped in three times: after (12,12), after the second
		// (16,20) and after the sixth (16,20).
		StyleSeq.addStyleSeq(7,11);
		StyleSeq.addStyleSeq(7,11);
		StyleSeq.addStyleSeq(7,11);
		StyleSeq.addStyleSeq(7,11);
		StyleSeq.addStyleSeq(7,11);
		StyleSeq.addStyleSeq(11,11);
		StyleSeq.addStyleSeq(12,12);
		StyleSeq.addStyleSeq(31,33);
		StyleSeq.addStyleSeq(12,15);
		StyleSeq.addStyleSeq(12,15);
		StyleSeq.addStyleSeq(12,15);
		StyleSeq.addStyleSeq(16,20);
		StyleSeq.addStyleSeq(16,20);
		StyleSeq.addStyleSeq(31,33);
		StyleSeq.addStyleSeq(16,20);
		StyleSeq.addStyleSeq(16,20);
		StyleSeq.addStyleSeq(16,20);
		StyleSeq.addStyleSeq(16,20);
		StyleSeq.addStyleSeq(31,33);
		StyleSeq.addStyleSeq(12,20);
		StyleSeq.addStyleSeq(12,20);
		StyleSeq.addStyleSeq(12,20);
		StyleSeq.addStyleSeq(12,20);
		StyleSeq.addStyleSeq(12,20);
		StyleSeq.addStyleSeq(12,20);
		// This block and the next one are identical, with no (31,33): five (7,11), then (11,11),
		// (12,12), three (12,15), six (16,20) and six (12,20).
		StyleSeq.addStyleSeq(7,11);
		StyleSeq.addStyleSeq(7,11);
		StyleSeq.addStyleSeq(7,11);
		StyleSeq.addStyleSeq(7,11);
		StyleSeq.addStyleSeq(7,11);
		StyleSeq.addStyleSeq(11,11);
		StyleSeq.addStyleSeq(12,12);
		StyleSeq.addStyleSeq(12,15);
		StyleSeq.addStyleSeq(12,15);
		StyleSeq.addStyleSeq(12,15);
		StyleSeq.addStyleSeq(16,20);
		StyleSeq.addStyleSeq(16,20);
		StyleSeq.addStyleSeq(16,20);
		StyleSeq.addStyleSeq(16,20);
		StyleSeq.addStyleSeq(16,20);
		StyleSeq.addStyleSeq(16,20);
		StyleSeq.addStyleSeq(12,20);
		StyleSeq.addStyleSeq(12,20);
		StyleSeq.addStyleSeq(12,20);
		StyleSeq.addStyleSeq(12,20);
		StyleSeq.addStyleSeq(12,20);
		StyleSeq.addStyleSeq(12,20);
		// A copy of the block above. Editing one pass without the other makes the two differ.
		StyleSeq.addStyleSeq(7,11);
		StyleSeq.addStyleSeq(7,11);
		StyleSeq.addStyleSeq(7,11);
		StyleSeq.addStyleSeq(7,11);
		StyleSeq.addStyleSeq(7,11);
		StyleSeq.addStyleSeq(11,11);
		StyleSeq.addStyleSeq(12,12);
		StyleSeq.addStyleSeq(12,15);
		StyleSeq.addStyleSeq(12,15);
		StyleSeq.addStyleSeq(12,15);
		StyleSeq.addStyleSeq(16,20);
		StyleSeq.addStyleSeq(16,20);
		StyleSeq.addStyleSeq(16,20);
		StyleSeq.addStyleSeq(16,20);
		StyleSeq.addStyleSeq(16,20);
		StyleSeq.addStyleSeq(16,20);
		StyleSeq.addStyleSeq(12,20);
		StyleSeq.addStyleSeq(12,20);
		StyleSeq.addStyleSeq(12,20);
		StyleSeq.addStyleSeq(12,20);
		StyleSeq.addStyleSeq(12,20);
		StyleSeq.addStyleSeq(12,20);
		// The list ends on (31,33), with no other pair after it.
		StyleSeq.addStyleSeq(31,33);
	}
	
	public void initBgStyles(){
		// A new array on each call, so earlier segments are dropped rather than merged with the
		// new ones.
		BgStyleObj=new BaseStylesHorz[TotalnoOfStyles];
		// Gives every slot its own object before any setStyleName or addChars call below,
		// including slots 39 to 49, which nothing below touches.
		for(int i=0;i<TotalnoOfStyles;i++){
			BgStyleObj[i]=new BaseStylesHorz();
		}
		// Every segment passes 0 to setStyleName, and every addChars call passes 0 as its last
		// argument. Every segment has one end point, GD.EP, which BgWorld places at the far edge
		// of its column.
		BgStyleObj[0].setStyleName(0);
		// The arguments are the column (GD.COL0 to GD.COL7), the row (GD.TOP to GD.BOT) and the
		// piece; the same piece can appear more than once in one segment.
		BgStyleObj[0].addChars(GD.COL1,GD.MID,GD.GND0_S0,0);
		// Segments 0 to 20 each hold three grounds: an _S0 piece in GD.COL1, one in GD.COL4 and
		// one in GD.COL7. Their coin groups sit in GD.COL1, GD.COL3, GD.COL4 or GD.COL7.
		BgStyleObj[0].addChars(GD.COL4,GD.MID,GD.GND0_S1,0);
		// In segments 0 to 8 the GD.COL7 ground is always an _S2 piece; from segment 9 to 20 it is
		// always an _S3 piece.
		BgStyleObj[0].addChars(GD.COL7,GD.MID,GD.GND1_S2,0);
		// Each of segments 0 to 38 ends on this same EP call at GD.COL7 and GD.MID, after all of
		// its other pieces.
		BgStyleObj[0].addChars(GD.COL7,GD.MID,GD.EP,0);

		BgStyleObj[1].setStyleName(0);
		BgStyleObj[1].addChars(GD.COL1,GD.MID,GD.GND0_S0,0);
		BgStyleObj[1].addChars(GD.COL4,GD.MID,GD.GND0_S1,0);
		BgStyleObj[1].addChars(GD.COL7,GD.MID,GD.GND2_S2,0);
		// GD.GND0_COINGRP_GIG_GAG is the only coin group with a GND0 prefix. LIN groups appear
		// only with GND1 or GND2, and RND groups only with GND1, GND2 or GND3.
		BgStyleObj[1].addChars(GD.COL1,GD.MID,GD.GND0_COINGRP_GIG_GAG,0);
		BgStyleObj[1].addChars(GD.COL7,GD.MID,GD.GND2_COINGRP_LIN,0);
		BgStyleObj[1].addChars(GD.COL7,GD.MID,GD.EP,0);

		BgStyleObj[2].setStyleName(0);
		BgStyleObj[2].addChars(GD.COL1,GD.MID,GD.GND1_S0,0);
		BgStyleObj[2].addChars(GD.COL4,GD.MID,GD.GND2_S1,0);
		BgStyleObj[2].addChars(GD.COL7,GD.MID,GD.GND0_S2,0);
		BgStyleObj[2].addChars(GD.COL4,GD.MID,GD.GND2_COINGRP_RND,0);
		BgStyleObj[2].addChars(GD.COL7,GD.MID,GD.GND1_COINGRP_LIN,0);
		BgStyleObj[2].addChars(GD.COL7,GD.MID,GD.EP,0);

		BgStyleObj[3].setStyleName(0);
		BgStyleObj[3].addChars(GD.COL1,GD.MID,GD.GND0_S0,0);
		BgStyleObj[3].addChars(GD.COL4,GD.MID,GD.GND1_S1,0);
		BgStyleObj[3].addChars(GD.COL7,GD.MID,GD.GND2_S2,0);
		BgStyleObj[3].addChars(GD.COL4,GD.MID,GD.GND0_COINGRP_GIG_GAG,0);
		BgStyleObj[3].addChars(GD.COL7,GD.MID,GD.EP,0);

		BgStyleObj[4].setStyleName(0);
		BgStyleObj[4].addChars(GD.COL1,GD.MID,GD.GND0_S0,0);
		BgStyleObj[4].addChars(GD.COL4,GD.MID,GD.GND2_S1,0);
		BgStyleObj[4].addChars(GD.COL7,GD.MID,GD.GND0_S2,0);
		BgStyleObj[4].addChars(GD.COL7,GD.MID,GD.GND1_COINGRP_LIN,0);
		BgStyleObj[4].addChars(GD.COL7,GD.MID,GD.EP,0);

		BgStyleObj[5].setStyleName(0);
		BgStyleObj[5].addChars(GD.COL1,GD.MID,GD.GND2_S0,0);
		BgStyleObj[5].addChars(GD.COL4,GD.MID,GD.GND0_S1,0);
		BgStyleObj[5].addChars(GD.COL7,GD.MID,GD.GND1_S2,0);
		BgStyleObj[5].addChars(GD.COL4,GD.MID,GD.GND2_COINGRP_RND,0);
		BgStyleObj[5].addChars(GD.COL7,GD.MID,GD.EP,0);

		BgStyleObj[6].setStyleName(0);
		BgStyleObj[6].addChars(GD.COL1,GD.MID,GD.GND3_S0,0);
		BgStyleObj[6].addChars(GD.COL4,GD.MID,GD.GND1_S1,0);
		BgStyleObj[6].addChars(GD.COL7,GD.MID,GD.GND0_S2,0);
		BgStyleObj[6].addChars(GD.COL1,GD.MID,GD.GND1_COINGRP_RND,0);
		BgStyleObj[6].addChars(GD.COL7,GD.MID,GD.EP,0);

		BgStyleObj[7].setStyleName(0);
		// Segments 0 to 6 use only the GD.MID row; from segment 7 on, GD.TOP and GD.BOT occur
		// more often.
		BgStyleObj[7].addChars(GD.COL1,GD.BOT,GD.GND0_S0,0);
		BgStyleObj[7].addChars(GD.COL4,GD.MID,GD.GND1_S1,0);
		BgStyleObj[7].addChars(GD.COL7,GD.MID,GD.GND3_S2,0);
		BgStyleObj[7].addChars(GD.COL1,GD.BOT,GD.GND1_COINGRP_RND,0);
		BgStyleObj[7].addChars(GD.COL4,GD.MID,GD.GND2_COINGRP_RND,0);
		BgStyleObj[7].addChars(GD.COL7,GD.MID,GD.EP,0);

		BgStyleObj[8].setStyleName(0);
		BgStyleObj[8].addChars(GD.COL1,GD.MID,GD.GND2_S0,0);
		BgStyleObj[8].addChars(GD.COL4,GD.BOT,GD.GND3_S1,0);
		BgStyleObj[8].addChars(GD.COL7,GD.MID,GD.GND0_S2,0);
		BgStyleObj[8].addChars(GD.COL1,GD.MID,GD.GND1_COINGRP_RND,0);
		BgStyleObj[8].addChars(GD.COL7,GD.MID,GD.GND0_COINGRP_GIG_GAG,0);
		BgStyleObj[8].addChars(GD.COL7,GD.MID,GD.EP,0);

		BgStyleObj[9].setStyleName(0);
		BgStyleObj[9].addChars(GD.COL1,GD.TOP,GD.GND2_S0,0);
		// Segment 9, like segment 11, puts an _S2 piece rather than an _S1 piece in GD.COL4.
		BgStyleObj[9].addChars(GD.COL4,GD.MID,GD.GND3_S2,0);
		BgStyleObj[9].addChars(GD.COL7,GD.MID,GD.GND0_S3,0);
		BgStyleObj[9].addChars(GD.COL4,GD.MID,GD.GND0_COINGRP_GIG_GAG,0);
		BgStyleObj[9].addChars(GD.COL7,GD.MID,GD.GND1_COINGRP_LIN,0);
		BgStyleObj[9].addChars(GD.COL7,GD.MID,GD.EP,0);

		BgStyleObj[10].setStyleName(0);
		BgStyleObj[10].addChars(GD.COL1,GD.TOP,GD.GND1_S0,0);
		BgStyleObj[10].addChars(GD.COL4,GD.MID,GD.GND1_S1,0);
		BgStyleObj[10].addChars(GD.COL7,GD.MID,GD.GND2_S3,0);
		BgStyleObj[10].addChars(GD.COL4,GD.MID,GD.GND2_COINGRP_RND,0);
		BgStyleObj[10].addChars(GD.COL7,GD.MID,GD.GND1_COINGRP_LIN,0);
		BgStyleObj[10].addChars(GD.COL7,GD.MID,GD.EP,0);

		BgStyleObj[11].setStyleName(0);
		BgStyleObj[11].addChars(GD.COL1,GD.TOP,GD.GND3_S0,0);
		BgStyleObj[11].addChars(GD.COL4,GD.MID,GD.GND2_S2,0);
		BgStyleObj[11].addChars(GD.COL7,GD.MID,GD.GND3_S3,0);
		BgStyleObj[11].addChars(GD.COL1,GD.MID,GD.GND1_COINGRP_RND,0);
		BgStyleObj[11].addChars(GD.COL7,GD.MID,GD.GND0_COINGRP_GIG_GAG,0);
		BgStyleObj[11].addChars(GD.COL7,GD.MID,GD.EP,0);

		BgStyleObj[12].setStyleName(0);
		BgStyleObj[12].addChars(GD.COL1,GD.BOT,GD.GND1_S0,0);
		BgStyleObj[12].addChars(GD.COL4,GD.MID,GD.GND3_S1,0);
		BgStyleObj[12].addChars(GD.COL7,GD.MID,GD.GND2_S3,0);
		BgStyleObj[12].addChars(GD.COL4,GD.MID,GD.GND2_COINGRP_RND,0);
		BgStyleObj[12].addChars(GD.COL7,GD.MID,GD.GND1_COINGRP_LIN,0);
		BgStyleObj[12].addChars(GD.COL7,GD.MID,GD.EP,0);

		BgStyleObj[13].setStyleName(0);
		BgStyleObj[13].addChars(GD.COL1,GD.TOP,GD.GND2_S0,0);
		BgStyleObj[13].addChars(GD.COL4,GD.MID,GD.GND1_S1,0);
		BgStyleObj[13].addChars(GD.COL7,GD.MID,GD.GND1_S3,0);
		BgStyleObj[13].addChars(GD.COL1,GD.TOP,GD.GND1_COINGRP_RND,0);
		BgStyleObj[13].addChars(GD.COL7,GD.MID,GD.GND1_COINGRP_LIN,0);
		BgStyleObj[13].addChars(GD.COL7,GD.MID,GD.EP,0);

		BgStyleObj[14].setStyleName(0);
		BgStyleObj[14].addChars(GD.COL1,GD.TOP,GD.GND3_S0,0);
		BgStyleObj[14].addChars(GD.COL4,GD.MID,GD.GND1_S1,0);
		BgStyleObj[14].addChars(GD.COL7,GD.MID,GD.GND0_S3,0);
		BgStyleObj[14].addChars(GD.COL4,GD.MID,GD.GND2_COINGRP_RND,0);
		BgStyleObj[14].addChars(GD.COL7,GD.MID,GD.GND0_COINGRP_GIG_GAG,0);
		BgStyleObj[14].addChars(GD.COL7,GD.MID,GD.EP,0);

		BgStyleObj[15].setStyleName(0);
		BgStyleObj[15].addChars(GD.COL1,GD.TOP,GD.GND3_S0,0);
		BgStyleObj[15].addChars(GD.COL4,GD.MID,GD.GND1_S1,0);
		BgStyleObj[15].addChars(GD.COL7,GD.MID,GD.GND1_S3,0);
		// Segment 15, like segment 0, has its three grounds and no coin group.
		BgStyleObj[15].addChars(GD.COL7,GD.MID,GD.EP,0);

		BgStyleObj[16].setStyleName(0);
		BgStyleObj[16].addChars(GD.COL1,GD.BOT,GD.GND3_S0,0);
		BgStyleObj[16].addChars(GD.COL4,GD.MID,GD.GND1_S1,0);
		BgStyleObj[16].addChars(GD.COL7,GD.MID,GD.GND2_S3,0);
		BgStyleObj[16].addChars(GD.COL4,GD.MID,GD.GND0_COINGRP_GIG_GAG,0);
		BgStyleObj[16].addChars(GD.COL7,GD.MID,GD.GND1_COINGRP_LIN,0);
		BgStyleObj[16].addChars(GD.COL7,GD.MID,GD.EP,0);

		BgStyleObj[17].setStyleName(0);
		BgStyleObj[17].addChars(GD.COL1,GD.TOP,GD.GND1_S0,0);
		BgStyleObj[17].addChars(GD.COL4,GD.MID,GD.GND3_S1,0);
		BgStyleObj[17].addChars(GD.COL7,GD.MID,GD.GND1_S3,0);
		BgStyleObj[17].addChars(GD.COL1,GD.TOP,GD.GND1_COINGRP_RND,0);
		// GD.COL3 never carries a ground in any segment; it holds only coin groups and, in segment
		// 34, GD.POWER_TRANSFORM.
		BgStyleObj[17].addChars(GD.COL3,GD.MID,GD.GND2_COINGRP_RND,0);
		BgStyleObj[17].addChars(GD.COL7,GD.MID,GD.EP,0);

		BgStyleObj[18].setStyleName(0);
		BgStyleObj[18].addChars(GD.COL1,GD.MID,GD.GND1_S0,0);
		BgStyleObj[18].addChars(GD.COL4,GD.TOP,GD.GND3_S1,0);
		BgStyleObj[18].addChars(GD.COL7,GD.MID,GD.GND1_S3,0);
		BgStyleObj[18].addChars(GD.COL1,GD.MID,GD.GND1_COINGRP_RND,0);
		BgStyleObj[18].addChars(GD.COL3,GD.MID,GD.GND2_COINGRP_RND,0);
		BgStyleObj[18].addChars(GD.COL7,GD.MID,GD.EP,0);

		BgStyleObj[19].setStyleName(0);
		BgStyleObj[19].addChars(GD.COL1,GD.BOT,GD.GND3_S0,0);
		BgStyleObj[19].addChars(GD.COL4,GD.MID,GD.GND3_S1,0);
		BgStyleObj[19].addChars(GD.COL7,GD.MID,GD.GND3_S3,0);
		BgStyleObj[19].addChars(GD.COL1,GD.MID,GD.GND1_COINGRP_RND,0);
		BgStyleObj[19].addChars(GD.COL7,GD.MID,GD.GND1_COINGRP_LIN,0);
		BgStyleObj[19].addChars(GD.COL7,GD.MID,GD.EP,0);

		BgStyleObj[20].setStyleName(0);
		BgStyleObj[20].addChars(GD.COL1,GD.TOP,GD.GND2_S0,0);
		BgStyleObj[20].addChars(GD.COL4,GD.MID,GD.GND2_S1,0);
		BgStyleObj[20].addChars(GD.COL7,GD.MID,GD.GND2_S3,0);
		BgStyleObj[20].addChars(GD.COL3,GD.MID,GD.GND2_COINGRP_RND,0);
		BgStyleObj[20].addChars(GD.COL7,GD.MID,GD.GND1_COINGRP_LIN,0);
		BgStyleObj[20].addChars(GD.COL7,GD.MID,GD.EP,0);

		BgStyleObj[21].setStyleName(0);
		// Segments 21 to 30 lay the long grounds (GD.LGND0_S0 to GD.LGND3_S1) in columns 2 and 6.
		// No range in initStyleSeq names 21 to 30; BgWorld draws from them in unicorn form.
		BgStyleObj[21].addChars(GD.COL3,GD.SUBT,GD.GND1_COINGRP_LIN,0);
		BgStyleObj[21].addChars(GD.COL2,GD.BOT,GD.LGND0_S0,0);
		// In segments 21 to 30 the GD.COL6 long ground is always on GD.MID, while the GD.COL2 one
		// is on GD.TOP or GD.BOT. From segment 31 on, both sit on GD.MID.
		BgStyleObj[21].addChars(GD.COL6,GD.MID,GD.LGND1_S0,0);
		BgStyleObj[21].addChars(GD.COL7,GD.MID,GD.EP,0);

		BgStyleObj[22].setStyleName(0);
		BgStyleObj[22].addChars(GD.COL2,GD.TOP,GD.LGND0_S0,0);
		BgStyleObj[22].addChars(GD.COL6,GD.MID,GD.LGND0_S1,0);
		BgStyleObj[22].addChars(GD.COL7,GD.MID,GD.EP,0);

		BgStyleObj[23].setStyleName(0);
		BgStyleObj[23].addChars(GD.COL2,GD.TOP,GD.LGND0_S0,0);
		BgStyleObj[23].addChars(GD.COL6,GD.MID,GD.LGND1_S1,0);
		BgStyleObj[23].addChars(GD.COL7,GD.MID,GD.EP,0);

		BgStyleObj[24].setStyleName(0);
		BgStyleObj[24].addChars(GD.COL2,GD.BOT,GD.LGND2_S0,0);
		BgStyleObj[24].addChars(GD.COL6,GD.MID,GD.LGND1_S1,0);
		BgStyleObj[24].addChars(GD.COL7,GD.MID,GD.EP,0);

		BgStyleObj[25].setStyleName(0);
		BgStyleObj[25].addChars(GD.COL2,GD.TOP,GD.LGND2_S0,0);
		BgStyleObj[25].addChars(GD.COL6,GD.MID,GD.LGND0_S1,0);
		BgStyleObj[25].addChars(GD.COL7,GD.MID,GD.EP,0);

		BgStyleObj[26].setStyleName(0);
		// GD.SUBT appears only in segments 21, 26, 29 and 31. It carries only a
		// GD.GND1_COINGRP_LIN at GD.COL3, or the GD.POWER_TRANSFORM of segment 31.
		BgStyleObj[26].addChars(GD.COL3,GD.SUBT,GD.GND1_COINGRP_LIN,0);
		BgStyleObj[26].addChars(GD.COL7,GD.TOP,GD.GND1_COINGRP_RND,0);
		BgStyleObj[26].addChars(GD.COL2,GD.BOT,GD.LGND2_S0,0);
		BgStyleObj[26].addChars(GD.COL6,GD.MID,GD.LGND2_S1,0);
		BgStyleObj[26].addChars(GD.COL7,GD.MID,GD.EP,0);

		BgStyleObj[27].setStyleName(0);
		// In segments 27 to 30 the GD.COL2 long ground is the _S1 piece and GD.COL6 holds the _S0
		// piece, the reverse of 22 to 26. Both sides also share one number, which segments 23 to
		// 25 do not.
		BgStyleObj[27].addChars(GD.COL2,GD.TOP,GD.LGND3_S1,0);
		BgStyleObj[27].addChars(GD.COL6,GD.MID,GD.LGND3_S0,0);
		BgStyleObj[27].addChars(GD.COL7,GD.MID,GD.EP,0);

		BgStyleObj[28].setStyleName(0);
		// GD.GND1_COINGRP_LIN appears in both column 3 and column 7 here.
		BgStyleObj[28].addChars(GD.COL3,GD.TOP,GD.GND1_COINGRP_LIN,0);
		BgStyleObj[28].addChars(GD.COL7,GD.TOP,GD.GND1_COINGRP_LIN,0);
		BgStyleObj[28].addChars(GD.COL2,GD.BOT,GD.LGND3_S1,0);
		BgStyleObj[28].addChars(GD.COL6,GD.MID,GD.LGND3_S0,0);
		BgStyleObj[28].addChars(GD.COL7,GD.MID,GD.EP,0);

		BgStyleObj[29].setStyleName(0);
		BgStyleObj[29].addChars(GD.COL3,GD.SUBT,GD.GND1_COINGRP_LIN,0);
		BgStyleObj[29].addChars(GD.COL2,GD.TOP,GD.LGND2_S1,0);
		BgStyleObj[29].addChars(GD.COL6,GD.MID,GD.LGND2_S0,0);
		BgStyleObj[29].addChars(GD.COL7,GD.MID,GD.EP,0);

		BgStyleObj[30].setStyleName(0);
		BgStyleObj[30].addChars(GD.COL2,GD.BOT,GD.LGND1_S1,0);
		BgStyleObj[30].addChars(GD.COL6,GD.MID,GD.LGND1_S0,0);
		BgStyleObj[30].addChars(GD.COL7,GD.MID,GD.EP,0);

		BgStyleObj[31].setStyleName(0);
		// Segments 31 to 38 pair long grounds in columns 2 and 6. Most of them add
		// GD.POWER_TRANSFORM in a varying column, and these are the segments the (31,33), (34,36)
		// and (37,38) ranges select.
		BgStyleObj[31].addChars(GD.COL2,GD.MID,GD.LGND1_S1,0);
		BgStyleObj[31].addChars(GD.COL6,GD.MID,GD.LGND1_S0,0);
		// Only here does GD.POWER_TRANSFORM sit on GD.SUBT. In segments 32 to 36 it is on GD.TOP,
		// in columns 2, 5, 3, 4 and 6 in turn.
		BgStyleObj[31].addChars(GD.COL4,GD.SUBT,GD.POWER_TRANSFORM,0);
		BgStyleObj[31].addChars(GD.COL7,GD.MID,GD.GND1_COINGRP_LIN,0);
		BgStyleObj[31].addChars(GD.COL7,GD.MID,GD.EP,0);

		BgStyleObj[32].setStyleName(0);
		// In every segment from 31 to 38, the two long grounds share one number and pair an _S0
		// piece with an _S1 piece.
		BgStyleObj[32].addChars(GD.COL2,GD.MID,GD.LGND2_S0,0);
		BgStyleObj[32].addChars(GD.COL6,GD.MID,GD.LGND2_S1,0);
		BgStyleObj[32].addChars(GD.COL3,GD.MID,GD.GND2_COINGRP_RND,0);
		BgStyleObj[32].addChars(GD.COL2,GD.TOP,GD.POWER_TRANSFORM,0);
		BgStyleObj[32].addChars(GD.COL7,GD.MID,GD.EP,0);

		BgStyleObj[33].setStyleName(0);
		BgStyleObj[33].addChars(GD.COL2,GD.MID,GD.LGND3_S0,0);
		BgStyleObj[33].addChars(GD.COL6,GD.MID,GD.LGND3_S1,0);
		BgStyleObj[33].addChars(GD.COL5,GD.TOP,GD.POWER_TRANSFORM,0);
		BgStyleObj[33].addChars(GD.COL7,GD.MID,GD.EP,0);

		BgStyleObj[34].setStyleName(0);
		// Segments 34 to 36 reuse the long-ground pairs of 31 to 33 in the same order, LGND1,
		// LGND2 and LGND3. They differ only in coin groups and where GD.POWER_TRANSFORM goes.
		BgStyleObj[34].addChars(GD.COL2,GD.MID,GD.LGND1_S1,0);
		BgStyleObj[34].addChars(GD.COL6,GD.MID,GD.LGND1_S0,0);
		BgStyleObj[34].addChars(GD.COL3,GD.TOP,GD.POWER_TRANSFORM,0);
		BgStyleObj[34].addChars(GD.COL7,GD.MID,GD.EP,0);

		BgStyleObj[35].setStyleName(0);
		BgStyleObj[35].addChars(GD.COL2,GD.MID,GD.LGND2_S0,0);
		BgStyleObj[35].addChars(GD.COL6,GD.MID,GD.LGND2_S1,0);
		BgStyleObj[35].addChars(GD.COL7,GD.MID,GD.GND3_COINGRP_RND,0);
		BgStyleObj[35].addChars(GD.COL4,GD.TOP,GD.POWER_TRANSFORM,0);
		BgStyleObj[35].addChars(GD.COL7,GD.MID,GD.EP,0);

		BgStyleObj[36].setStyleName(0);
		BgStyleObj[36].addChars(GD.COL2,GD.MID,GD.LGND3_S0,0);
		BgStyleObj[36].addChars(GD.COL6,GD.MID,GD.LGND3_S1,0);
		BgStyleObj[36].addChars(GD.COL6,GD.TOP,GD.POWER_TRANSFORM,0);
		BgStyleObj[36].addChars(GD.COL7,GD.MID,GD.EP,0);

		BgStyleObj[37].setStyleName(0);
		// Segments 37 and 38 repeat 35 and 36 piece for piece, except that they drop
		// GD.POWER_TRANSFORM.
		BgStyleObj[37].addChars(GD.COL2,GD.MID,GD.LGND2_S0,0);
		BgStyleObj[37].addChars(GD.COL6,GD.MID,GD.LGND2_S1,0);
		BgStyleObj[37].addChars(GD.COL7,GD.MID,GD.GND3_COINGRP_RND,0);
		BgStyleObj[37].addChars(GD.COL7,GD.MID,GD.EP,0);

		BgStyleObj[38].setStyleName(0);
		BgStyleObj[38].addChars(GD.COL2,GD.MID,GD.LGND3_S0,0);
		BgStyleObj[38].addChars(GD.COL6,GD.MID,GD.LGND3_S1,0);
		BgStyleObj[38].addChars(GD.COL7,GD.MID,GD.EP,0);
	}
}
