using UnityEngine;

/// <summary>
/// Holds the table of background segments and the order in which ranges of them are picked. Both
/// are built only when initBgStyles and initStyleSeq are called; Start only publishes the instance.
/// </summary>
public class BgStyles : MonoBehaviour {

	public BaseStylesHorz[] BgStyleObj;
	public BaseStyleSeq StyleSeq;
	/// <summary>
	/// Set in Start, and by BgWorld for the styles it makes, so callers reach the level's styles.
	/// </summary>
	public static BgStyles instance;
	/// <summary>
	/// The array is sized to 50, but initBgStyles fills only indices 0 to 38. Indices 39 to 49 are
	/// created and left with nothing added.
	/// </summary>
	private int TotalnoOfStyles=50;
	// Use this for initialization
	void Start () {
		// The last BgStyles to run Start replaces any earlier value.
		instance = this;
	}
	
	/// <summary>
	/// Rebuilds the sequence from scratch each call, so calling it twice does not stack entries.
	/// The calls run in progression order, and repeated pairs such as (7,11) five times keep that
	/// range in play for longer. Every bound stays within 1 to 38, which are configured indices in
	/// BgStyleObj. A bound above 38 would reach the empty slots.
	/// </summary>
	public void initStyleSeq(){
		StyleSeq = new BaseStyleSeq();
		// Index 0 is never named by any range here, although BgStyleObj[0] is configured.
		StyleSeq.addStyleSeq(1,5);
		StyleSeq.addStyleSeq(1,5);
		StyleSeq.addStyleSeq(1,5);
		// A pair with equal bounds, such as (5,5) or (11,11), names a single segment.
		StyleSeq.addStyleSeq(5,5);
		StyleSeq.addStyleSeq(6,6);
		// Ranges 31 to 38 hold the segments built around pieces 22 and 32 to 39. They are mixed in
		// between the runs drawn from 1 to 20.
		StyleSeq.addStyleSeq(34,36);
		StyleSeq.addStyleSeq(37,38);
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
		// The sequence ends on the (31,33) range.
		StyleSeq.addStyleSeq(31,33);
	}
	
	/// <summary>
	/// Replaces the whole table each call, so any entries added before are discarded rather than
	/// merged.
	/// </summary>
	public void initBgStyles(){
		BgStyleObj=new BaseStylesHorz[TotalnoOfStyles];
		// Every slot gets an instance before the setters below run, including 39 to 49, which
		// receive no pieces.
		for(int i=0;i<TotalnoOfStyles;i++){
			BgStyleObj[i]=new BaseStylesHorz();
		}
		// Every segment passes 0 to setStyleName, and every addChars call passes 0 as its last
		// argument. Every segment also ends with addChars(7,2,31,0), so piece 31 in lane 7 is
		// common to all 39 segments.
		BgStyleObj[0].setStyleName(0);
		// The first argument takes lane values 1 to 7 across the table. The third argument names a
		// piece, and the same piece can appear more than once in one segment.
		BgStyleObj[0].addChars(1,2,0,0);
		BgStyleObj[0].addChars(4,2,1,0);
		BgStyleObj[0].addChars(7,2,6,0);
		// This segment adds piece 31 to lane 7 twice, once here and once in the common final
		// entry.
		BgStyleObj[0].addChars(7,2,31,0);

		BgStyleObj[1].setStyleName(0);
		BgStyleObj[1].addChars(1,2,0,0);
		BgStyleObj[1].addChars(4,2,1,0);
		BgStyleObj[1].addChars(7,2,10,0);
		BgStyleObj[1].addChars(1,2,24,0);
		BgStyleObj[1].addChars(7,2,27,0);
		BgStyleObj[1].addChars(7,2,31,0);

		BgStyleObj[2].setStyleName(0);
		BgStyleObj[2].addChars(1,2,4,0);
		BgStyleObj[2].addChars(4,2,9,0);
		BgStyleObj[2].addChars(7,2,2,0);
		BgStyleObj[2].addChars(4,2,28,0);
		BgStyleObj[2].addChars(7,2,25,0);
		BgStyleObj[2].addChars(7,2,31,0);

		BgStyleObj[3].setStyleName(0);
		BgStyleObj[3].addChars(1,2,0,0);
		BgStyleObj[3].addChars(4,2,5,0);
		BgStyleObj[3].addChars(7,2,10,0);
		BgStyleObj[3].addChars(4,2,24,0);
		BgStyleObj[3].addChars(7,2,31,0);

		BgStyleObj[4].setStyleName(0);
		BgStyleObj[4].addChars(1,2,0,0);
		BgStyleObj[4].addChars(4,2,9,0);
		BgStyleObj[4].addChars(7,2,2,0);
		BgStyleObj[4].addChars(7,2,25,0);
		BgStyleObj[4].addChars(7,2,31,0);

		BgStyleObj[5].setStyleName(0);
		BgStyleObj[5].addChars(1,2,8,0);
		BgStyleObj[5].addChars(4,2,1,0);
		BgStyleObj[5].addChars(7,2,6,0);
		BgStyleObj[5].addChars(4,2,28,0);
		BgStyleObj[5].addChars(7,2,31,0);

		BgStyleObj[6].setStyleName(0);
		BgStyleObj[6].addChars(1,2,12,0);
		BgStyleObj[6].addChars(4,2,5,0);
		BgStyleObj[6].addChars(7,2,2,0);
		BgStyleObj[6].addChars(1,2,26,0);
		BgStyleObj[6].addChars(7,2,31,0);

		BgStyleObj[7].setStyleName(0);
		// Second arguments of 0, 1, 2 and 4 all occur. Segments 7 onward use 0 and 4 more often
		// than segments 0 to 6, which use only 2.
		BgStyleObj[7].addChars(1,4,0,0);
		BgStyleObj[7].addChars(4,2,5,0);
		BgStyleObj[7].addChars(7,2,14,0);
		BgStyleObj[7].addChars(1,4,26,0);
		BgStyleObj[7].addChars(4,2,28,0);
		BgStyleObj[7].addChars(7,2,31,0);

		BgStyleObj[8].setStyleName(0);
		BgStyleObj[8].addChars(1,2,8,0);
		BgStyleObj[8].addChars(4,4,13,0);
		BgStyleObj[8].addChars(7,2,2,0);
		BgStyleObj[8].addChars(1,2,26,0);
		BgStyleObj[8].addChars(7,2,24,0);
		BgStyleObj[8].addChars(7,2,31,0);

		BgStyleObj[9].setStyleName(0);
		BgStyleObj[9].addChars(1,0,8,0);
		BgStyleObj[9].addChars(4,2,14,0);
		BgStyleObj[9].addChars(7,2,3,0);
		BgStyleObj[9].addChars(4,2,24,0);
		BgStyleObj[9].addChars(7,2,25,0);
		BgStyleObj[9].addChars(7,2,31,0);

		BgStyleObj[10].setStyleName(0);
		BgStyleObj[10].addChars(1,0,4,0);
		BgStyleObj[10].addChars(4,2,5,0);
		BgStyleObj[10].addChars(7,2,11,0);
		BgStyleObj[10].addChars(4,2,28,0);
		BgStyleObj[10].addChars(7,2,25,0);
		BgStyleObj[10].addChars(7,2,31,0);

		BgStyleObj[11].setStyleName(0);
		BgStyleObj[11].addChars(1,0,12,0);
		BgStyleObj[11].addChars(4,2,10,0);
		BgStyleObj[11].addChars(7,2,15,0);
		BgStyleObj[11].addChars(1,2,26,0);
		BgStyleObj[11].addChars(7,2,24,0);
		BgStyleObj[11].addChars(7,2,31,0);

		BgStyleObj[12].setStyleName(0);
		BgStyleObj[12].addChars(1,4,4,0);
		BgStyleObj[12].addChars(4,2,13,0);
		BgStyleObj[12].addChars(7,2,11,0);
		BgStyleObj[12].addChars(4,2,28,0);
		BgStyleObj[12].addChars(7,2,25,0);
		BgStyleObj[12].addChars(7,2,31,0);

		BgStyleObj[13].setStyleName(0);
		BgStyleObj[13].addChars(1,0,8,0);
		BgStyleObj[13].addChars(4,2,5,0);
		BgStyleObj[13].addChars(7,2,7,0);
		BgStyleObj[13].addChars(1,0,26,0);
		BgStyleObj[13].addChars(7,2,25,0);
		BgStyleObj[13].addChars(7,2,31,0);

		BgStyleObj[14].setStyleName(0);
		BgStyleObj[14].addChars(1,0,12,0);
		BgStyleObj[14].addChars(4,2,5,0);
		BgStyleObj[14].addChars(7,2,3,0);
		BgStyleObj[14].addChars(4,2,28,0);
		BgStyleObj[14].addChars(7,2,24,0);
		BgStyleObj[14].addChars(7,2,31,0);

		BgStyleObj[15].setStyleName(0);
		BgStyleObj[15].addChars(1,0,12,0);
		BgStyleObj[15].addChars(4,2,5,0);
		BgStyleObj[15].addChars(7,2,7,0);
		BgStyleObj[15].addChars(7,2,31,0);

		BgStyleObj[16].setStyleName(0);
		BgStyleObj[16].addChars(1,4,12,0);
		BgStyleObj[16].addChars(4,2,5,0);
		BgStyleObj[16].addChars(7,2,11,0);
		BgStyleObj[16].addChars(4,2,24,0);
		BgStyleObj[16].addChars(7,2,25,0);
		BgStyleObj[16].addChars(7,2,31,0);

		BgStyleObj[17].setStyleName(0);
		BgStyleObj[17].addChars(1,0,4,0);
		BgStyleObj[17].addChars(4,2,13,0);
		BgStyleObj[17].addChars(7,2,7,0);
		BgStyleObj[17].addChars(1,0,26,0);
		BgStyleObj[17].addChars(3,2,28,0);
		BgStyleObj[17].addChars(7,2,31,0);

		BgStyleObj[18].setStyleName(0);
		BgStyleObj[18].addChars(1,2,4,0);
		BgStyleObj[18].addChars(4,0,13,0);
		BgStyleObj[18].addChars(7,2,7,0);
		BgStyleObj[18].addChars(1,2,26,0);
		BgStyleObj[18].addChars(3,2,28,0);
		BgStyleObj[18].addChars(7,2,31,0);

		BgStyleObj[19].setStyleName(0);
		BgStyleObj[19].addChars(1,4,12,0);
		BgStyleObj[19].addChars(4,2,13,0);
		BgStyleObj[19].addChars(7,2,15,0);
		BgStyleObj[19].addChars(1,2,26,0);
		BgStyleObj[19].addChars(7,2,25,0);
		BgStyleObj[19].addChars(7,2,31,0);

		BgStyleObj[20].setStyleName(0);
		BgStyleObj[20].addChars(1,0,8,0);
		BgStyleObj[20].addChars(4,2,9,0);
		BgStyleObj[20].addChars(7,2,11,0);
		BgStyleObj[20].addChars(3,2,28,0);
		BgStyleObj[20].addChars(7,2,25,0);
		BgStyleObj[20].addChars(7,2,31,0);

		BgStyleObj[21].setStyleName(0);
		// Segments 21 to 30 switch to lanes 2, 3 and 6 and pieces 32 to 39. No range in
		// initStyleSeq names 21 to 30, so the sequence never reaches them.
		BgStyleObj[21].addChars(3,1,25,0);
		BgStyleObj[21].addChars(2,4,32,0);
		BgStyleObj[21].addChars(6,2,34,0);
		BgStyleObj[21].addChars(7,2,31,0);

		BgStyleObj[22].setStyleName(0);
		BgStyleObj[22].addChars(2,0,32,0);
		BgStyleObj[22].addChars(6,2,33,0);
		BgStyleObj[22].addChars(7,2,31,0);

		BgStyleObj[23].setStyleName(0);
		BgStyleObj[23].addChars(2,0,32,0);
		BgStyleObj[23].addChars(6,2,35,0);
		BgStyleObj[23].addChars(7,2,31,0);

		BgStyleObj[24].setStyleName(0);
		BgStyleObj[24].addChars(2,4,36,0);
		BgStyleObj[24].addChars(6,2,35,0);
		BgStyleObj[24].addChars(7,2,31,0);

		BgStyleObj[25].setStyleName(0);
		BgStyleObj[25].addChars(2,0,36,0);
		BgStyleObj[25].addChars(6,2,33,0);
		BgStyleObj[25].addChars(7,2,31,0);

		BgStyleObj[26].setStyleName(0);
		BgStyleObj[26].addChars(3,1,25,0);
		BgStyleObj[26].addChars(7,0,26,0);
		BgStyleObj[26].addChars(2,4,36,0);
		BgStyleObj[26].addChars(6,2,37,0);
		BgStyleObj[26].addChars(7,2,31,0);

		BgStyleObj[27].setStyleName(0);
		BgStyleObj[27].addChars(2,0,39,0);
		BgStyleObj[27].addChars(6,2,38,0);
		BgStyleObj[27].addChars(7,2,31,0);

		BgStyleObj[28].setStyleName(0);
		// Piece 25 appears in both lane 3 and lane 7 here, with second argument 0 for each.
		BgStyleObj[28].addChars(3,0,25,0);
		BgStyleObj[28].addChars(7,0,25,0);
		BgStyleObj[28].addChars(2,4,39,0);
		BgStyleObj[28].addChars(6,2,38,0);
		BgStyleObj[28].addChars(7,2,31,0);

		BgStyleObj[29].setStyleName(0);
		BgStyleObj[29].addChars(3,1,25,0);
		BgStyleObj[29].addChars(2,0,37,0);
		BgStyleObj[29].addChars(6,2,36,0);
		BgStyleObj[29].addChars(7,2,31,0);

		BgStyleObj[30].setStyleName(0);
		BgStyleObj[30].addChars(2,4,35,0);
		BgStyleObj[30].addChars(6,2,34,0);
		BgStyleObj[30].addChars(7,2,31,0);

		BgStyleObj[31].setStyleName(0);
		// Segments 31 to 38 pair pieces 34 to 39 in lanes 2 and 6. Most of them add piece 22 in a
		// varying lane, and these are the segments the (31,33), (34,36) and (37,38) ranges select.
		BgStyleObj[31].addChars(2,2,35,0);
		BgStyleObj[31].addChars(6,2,34,0);
		BgStyleObj[31].addChars(4,1,22,0);
		BgStyleObj[31].addChars(7,2,25,0);
		BgStyleObj[31].addChars(7,2,31,0);

		BgStyleObj[32].setStyleName(0);
		BgStyleObj[32].addChars(2,2,36,0);
		BgStyleObj[32].addChars(6,2,37,0);
		BgStyleObj[32].addChars(3,2,28,0);
		BgStyleObj[32].addChars(2,0,22,0);
		BgStyleObj[32].addChars(7,2,31,0);

		BgStyleObj[33].setStyleName(0);
		BgStyleObj[33].addChars(2,2,38,0);
		BgStyleObj[33].addChars(6,2,39,0);
		BgStyleObj[33].addChars(5,0,22,0);
		BgStyleObj[33].addChars(7,2,31,0);

		BgStyleObj[34].setStyleName(0);
		BgStyleObj[34].addChars(2,2,35,0);
		BgStyleObj[34].addChars(6,2,34,0);
		BgStyleObj[34].addChars(3,0,22,0);
		BgStyleObj[34].addChars(7,2,31,0);

		BgStyleObj[35].setStyleName(0);
		BgStyleObj[35].addChars(2,2,36,0);
		BgStyleObj[35].addChars(6,2,37,0);
		BgStyleObj[35].addChars(7,2,30,0);
		BgStyleObj[35].addChars(4,0,22,0);
		BgStyleObj[35].addChars(7,2,31,0);

		BgStyleObj[36].setStyleName(0);
		BgStyleObj[36].addChars(2,2,38,0);
		BgStyleObj[36].addChars(6,2,39,0);
		BgStyleObj[36].addChars(6,0,22,0);
		BgStyleObj[36].addChars(7,2,31,0);

		BgStyleObj[37].setStyleName(0);
		BgStyleObj[37].addChars(2,2,36,0);
		BgStyleObj[37].addChars(6,2,37,0);
		BgStyleObj[37].addChars(7,2,30,0);
		BgStyleObj[37].addChars(7,2,31,0);

		BgStyleObj[38].setStyleName(0);
		// Index 38 is the highest configured segment and the highest bound used in initStyleSeq.
		BgStyleObj[38].addChars(2,2,38,0);
		BgStyleObj[38].addChars(6,2,39,0);
		BgStyleObj[38].addChars(7,2,31,0);
	}
}
