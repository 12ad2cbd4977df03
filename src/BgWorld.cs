/*
 * Lays out an endless run of background segments ahead of the player, using two pools of pre-made
 * objects, one per entry of qBg. Start builds the pools, the style tables in BgStyles and the coin
 * paths in BgLut. FixedUpdate then steps a main state machine that starts two sub-machines, SM1
 * for queue 0 and SM2 for queue 1. Each sub-machine runs a coroutine that picks a style, parks its
 * queue's previously placed objects, and places the style's characters row by row under its
 * queue's parent object. A sub-machine reports done once the player, less iniOffset, passes its
 * end point, and the main machine restarts it, so the two queues leapfrog, each new segment
 * starting at the other queue's end point. Machines and coroutines hand work to each other through
 * shared bool flags that one side sets and the other clears.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class BgWorld : MonoBehaviour 
{
	//Private Const
	private const int IDLE = 0;
	private const int LOADING = 1;
	private const int START_SM1 = 2;
	private const int START_SM2 = 3;
	private const int WAIT = 4;
	private const int RESTART_SM1 = 5;
	private const int RESTART_SM2 = 6;
	private const int INTRO = 7;
	private const int MOVING = 8;
	private const int COLLISION = 9;
	private const int GAMEOVER = 10;
	private const int STARTAGAIN = 11;
	
	private const int SM1 = 0;
	private const int SM2 = 1;
	
   	//Prefab
	class PF_BG
	{
		/// <summary>
		/// Indices into gnd_Prefab, also matched against character names in introduceChars, where
		/// each one picks a fixed pool slot that need not equal its own index (uniStrip4 maps to
		/// gndComp[2].gndObj[0]).
		/// </summary>
		public const int GreenStrip01 			= 0;
		public const int GreenStrip02 			= 1;
		public const int GreenStrip03 			= 2;
		public const int GreenStrip04 			= 3;
		public const int GreenLong01 			= 4;
		public const int GreenLong02 			= 5;
		public const int uniStrip2 				= 6;
		public const int uniStrip3 				= 7;
		public const int uniStrip4 				= 8;
	}
	/// <summary>
	/// Pool size per ground prefab, in gnd_Prefab order; initBgs reads NumPF_BG[k] for every
	/// prefab, so gnd_Prefab may hold at most these nine entries. introduceChars addresses fixed
	/// slots up to these counts, so lowering a count breaks those slots.
	/// </summary>
	private List<int> NumPF_BG = new List<int>(){4,4,4,4,2,2,2,2,2};

	class PF_ITEM
	{
		/// <summary>
		/// Indices into item_Prefab; Coin is also the prefab every coin-group object is made from.
		/// </summary>
		public const int Rock			= 0;
		public const int Tree			= 1;
		public const int Coin			= 2;
		public const int PowerUp2X		= 3;
		public const int PowerUpMagnet	= 4;
		public const int PowerUpTransform=5;
	}	
	/// <summary>
	/// Copies per item prefab, read by index like NumPF_BG, so item_Prefab may hold at most six
	/// entries.
	/// </summary>
	private List<int> NumPF_ITEM = new List<int>(){2,2,1,1,1,1};
	
	/// <summary>
	/// Number of coin groups per queue; introduceChars fills groups 0 to 7.
	/// </summary>
	private int NumCOIN_GRP = 8;

	//public
	public static BgWorld instance;
	/// <summary>
	/// Empty holder instantiated twice per queue: once as the parent that carries a segment and
	/// once as its end-point marker.
	/// </summary>
	public GameObject spawn_Prefab;
	/// <summary>
	/// Must follow the PF_BG order, since pool slots are chosen by position in this list.
	/// </summary>
	public List<GameObject> gnd_Prefab = new List<GameObject>();
	public List<GameObject> item_Prefab  = new List<GameObject>();
    /// <summary>
    /// Set at the end of Start; FixedUpdate does nothing until then.
    /// </summary>
    public bool loadingComplete = false; 
	
	/// <summary>
	/// Two segment queues: index 0 is filled by SM1 and index 1 by SM2.
	/// </summary>
	private QueueBg[] qBg;
	private int numQueueBgs = 2;

	//class QueueBg
	[System.Serializable]	
	public class QueueBg
	{
		/// <summary>
		/// parentObj is re-seated at the segment's start position, and placed objects become its
		/// children; EpObj marks where the segment ends.
		/// </summary>
		public GameObject parentObj;
		public GameObject EpObj;
		//components
		public List<GndComp> gndComp = new List<GndComp>();
		/// <summary>
		/// Only entry k of gndComp, hurdle and coinGrp holds objects, namely the copies of prefab k
		/// or the coins of group k. initBgs adds one entry per object created, so the remaining
		/// entries stay empty and Count exceeds the number of prefabs or groups.
		/// </summary>
		public List<HurdleComp> hurdle   = new List<HurdleComp>();
		public List<HurdleComp> coinGrp  = new List<HurdleComp>();
	}
	
	/// <summary>
	/// Holds the pooled copies of one ground prefab.
	/// </summary>
	[System.Serializable]
	public class GndComp
	{
		public List<BgItem> gndObj = new List<BgItem>();   
	}
	
	/// <summary>
	/// Holds pooled Item objects: either the copies of one item prefab or the coins of one coin
	/// group.
	/// </summary>
	[System.Serializable]
	public class HurdleComp
	{
		public List<Item> itemObj = new List<Item>();   
	}

	/// <summary>
	/// Found by name in the main machine's IDLE state; the sub-machines only run once it is set.
	/// </summary>
	private GameObject player;
	private BgStyles gs;
	private BgLut bl;

	/// <summary>
	/// Current state of the main machine and of the two sub-machines, using the codes above.
	/// </summary>
	int MAIN_STATE;
	int SM1_STATE;
	int SM2_STATE;
	
	/// <summary>
	/// Raised by Start. If it is lowered, WAIT stops both sub-machines and returns the main machine
	/// to IDLE.
	/// </summary>
	bool startMainSM = false;
	/// <summary>
	/// Requests from the main machine; a sub-machine in IDLE starts its intro when its flag is set,
	/// and clears the flag itself once its segment is passed.
	/// </summary>
	bool startHurdlesSM1 = false;
	bool startHurdlesSM2 = false;
	/// <summary>
	/// True for the first segment after a start or restart, when the segment is placed relative to
	/// the player rather than after the other queue's end point.
	/// </summary>
	bool firstIntroSM1Chars = false;
	bool firstIntroSM2Chars = false;
	bool hurdleSM1done=false;//no race condition, can be one frame lag
	bool hurdleSM2done=false;//no race condition, can be one frame lag
	/// <summary>
	/// Set by the intro coroutine when all rows are placed; the sub-machine then leaves INTRO for
	/// MOVING.
	/// </summary>
	bool introSM1done = false;
	bool introSM2done = false;
	
	/// <summary>
	/// Index into gs.BgStyleObj chosen for the segment currently being built.
	/// </summary>
	int currSM1styleId;
	int currSM1styleName;
	int currSM2styleId;
	int currSM2styleName;
	
	/// <summary>
	/// Set by introduceChars when one row is fully placed, and polled by the intro coroutine before
	/// it starts the next row; each queue has its own flag, so the two queues can build at the same
	/// time.
	/// </summary>
	bool introSM1LoopDone=false;
	bool introSM2LoopDone=false;
	
	int frameCnt=0;
	
	/// <summary>
	/// Parking spot for inactive pooled objects.
	/// </summary>
	Vector3 posStart = new Vector3(-100, -100, 0);
	Vector3 angleLeft  = new Vector3(0, 0, 0);
	Vector3 angleRight = new Vector3(0, 180, 0);
	
	/// <summary>
	/// Start position of each queue's current segment; only x is set here, so y and z stay 0.
	/// </summary>
	Vector3 bgPosSM1=Vector3.zero;
	Vector3 bgPosSM2=Vector3.zero;
	
	/// <summary>
	/// A segment is BgWidth wide, laid out in columns BgStep apart; the far edge of column 7,
	/// 7*12+12, equals BgWidth.
	/// </summary>
	float BgWidth = 96.0f;
	float BgStep = 12.0f;
	
	//
	//BG item coordinates: top-left corner; unit planar is 10pixel/unit
	float topALy=5.5f;//standing alone track
	float topLy = 5.5f;//top-most position --> supposed to be for an obstacle only
	float subtLy= 2.5f;//sub-level for an obstacle; otherwise standing player will hit the object	
	float midLy = 0.5f;//middle-level for 2-story jump and coin grid
	float subbLy=-2.5f;//sub-level bottom line
	float botLy =-5.5f;//bottom-level 
	
	//2-story jump offsets
	float gnd0Yoff=5.0f;
	float gnd1Yoff=4.0f;

	/// <summary>
	/// Trailing distance: the player's x minus this value is the reference both for placing the
	/// first segments and for deciding that a segment has been passed.
	/// </summary>
	float iniOffset=20.0f;

	//
	float sm1BgOffset;
	float sm2BgOffset;

	/// <summary>
	/// Allocates both queues at construction so initBgs can fill them in Start.
	/// </summary>
	public BgWorld()
	{
		qBg = new QueueBg[numQueueBgs];
		for(int i=0; i<numQueueBgs; ++i)
		{
			qBg[i] = new QueueBg();
		}
	}

	//
	private void Start ()	
	{
		// Publishes this component before the init steps run.
		instance = this;
		initBgs();
		initBgStyles();
		initBgLut();
		// Raised only after all three init steps, because the state machines index the pools, gs
		// and bl from their first step.
		startMainSM = true;
		loadingComplete = true;
	}
	void FixedUpdate ()	
	{
       	// Pause and game over freeze every state machine; coroutines that are already running keep
       	// going.
       	if(loadingComplete)
        {         
			if(!GameAttribute.instance.pause && !GameAttribute.instance.gameOver)
				moveBgs();
		}
	}

	/// <summary>
	/// For each queue, creates a parent holder, NumPF_BG[k] copies of each ground prefab,
	/// NumPF_ITEM[k] copies of each item prefab, NumCOIN_GRP groups of coins, and an end-point
	/// holder, all parked at posStart, unparented and inactive.
	/// </summary>
	private void initBgs()
	{
		for(int i=0; i<numQueueBgs; ++i)
		{
			GameObject obj = (GameObject)Instantiate(spawn_Prefab, posStart, Quaternion.identity);
			obj.name = "BgParentObj[" + i + "]";
			qBg[i].parentObj = obj;

			//updated gnd		
			for(int k=0; k<gnd_Prefab.Count; ++k)
			{
				int numObj = NumPF_BG[k];
				for(int l=0; l<numObj; ++l)
				{
					GameObject subObj       = (GameObject)Instantiate(gnd_Prefab[k], posStart, Quaternion.identity);
					subObj.name				= "BgItem[" + i + "][" + k + "][" + l + "]";
					BgItem bi               = subObj.GetComponent<BgItem>();
					bi.bgItemIndex          = k;
					bi.transform.parent     = null;
					bi.transform.position   = posStart;
					bi.bgItemActive         = false;
					// One GndComp is added per object, but only gndComp[k] is filled. Since every
					// count is at least 1, the list already holds k+1 entries when prefab k is
					// reached, so the index is always valid.
					qBg[i].gndComp.Add(new GndComp());
					qBg[i].gndComp[k].gndObj.Add(bi);						
				}
			}	
			
			//item updated
			for(int k=0; k<item_Prefab.Count; ++k)
			{
				int numObj = NumPF_ITEM[k];
				for(int l=0; l<numObj; ++l)
				{
			   		GameObject subObj       = (GameObject)Instantiate(item_Prefab[k], posStart, Quaternion.identity);
					subObj.name				= "Item[" + i + "][" + k + "][" + l + "]";
					Item it               	= subObj.GetComponent<Item>();
          		    it.itemID              	= k;
            		it.transform.parent     = null;
 					it.transform.position   = posStart;
					it.itemActive           = false;
					qBg[i].hurdle.Add(new HurdleComp());
					qBg[i].hurdle[k].itemObj.Add(it);
				}
			}
				
			//coin grids <-- for each row #NumCOIN_GRP
			for(int k=0; k<NumCOIN_GRP; ++k)
			{
				// Twelve coins per group, more than the nine that the largest coin case in
				// introduceChars places.
				int numObj = 12;
				for(int l=0; l<numObj; ++l)
				{
			   		// Coin groups all reuse the coin prefab. Here itemID holds the group
			   		// index rather than the prefab index.
			   		GameObject subObj       = (GameObject)Instantiate(item_Prefab[PF_ITEM.Coin], posStart, Quaternion.identity);
					subObj.name 			= "CoinGrp[" + i + "][" + k + "][" + l + "]";
					// Tags every group coin as "Item", whatever tag the coin prefab carries.
					subObj.tag				= "Item";				
					Item it               	= subObj.GetComponent<Item>();
          		    it.itemID              	= k;
            		it.transform.parent     = null;
 					it.transform.position   = posStart;
					it.itemActive           = false;
					qBg[i].coinGrp.Add(new HurdleComp());
					qBg[i].coinGrp[k].itemObj.Add(it);
				}
			}
			
			//EndPoint
			qBg[i].EpObj           = (GameObject)Instantiate(spawn_Prefab, posStart, Quaternion.identity);
			qBg[i].EpObj.name		= "BgEpObj[" + i + "]";
		}          
	}

	private void initBgStyles()
	{
		gs = new BgStyles();
		// BgStyles.instance is assigned before initialisation, so the static reference already
		// points to this object while its tables are built.
		BgStyles.instance = gs;
		gs.initBgStyles();
		gs.initStyleSeq();
	}
	
	private void initBgLut()
	{
		bl = new BgLut();
		bl.initBgLut();
	}

	/// <summary>
	/// Runs once per physics step. The machines only change state and start coroutines; positions
	/// are set by those coroutines.
	/// </summary>
	private void moveBgs()	
	{
		runMainSM();
		// The sub-machines dereference player, so they wait until the IDLE search has found it.
		if(player!=null)
		{
			runHurdlesSM1();
			runHurdlesSM2();
		}
	}

	private void runMainSM()
	{
		switch (MAIN_STATE)
		{
			case IDLE:
				// Searches the scene by name on every step until the object exists.
				if(player==null)
					player = GameObject.Find("2D Character");

				if(startMainSM && player!=null)
					MAIN_STATE=START_SM1;
					
				break;
			case START_SM1:
				startHurdlesSM1 = true;
				firstIntroSM1Chars = true;
				MAIN_STATE=START_SM2;
				break;
			case START_SM2:
				startHurdlesSM2 = true;
				firstIntroSM2Chars=true;
				MAIN_STATE=WAIT;
				break;
				
			// Checks run in a fixed order: stop request, world reset, then SM1 completion before
			// SM2. Only one is handled per step, and a pending SM2 flag waits for a later step.
			case WAIT:
				if(!startMainSM)
				{
					startHurdlesSM1=false;
					startHurdlesSM2=false;
					MAIN_STATE=IDLE;
					break;
				}
				
				if(GameAttribute.instance.bgWorldReset)
				{
					MAIN_STATE=STARTAGAIN;
					break;
				}
				
				if(hurdleSM1done)
				{
					hurdleSM1done=false;//consume
					MAIN_STATE = RESTART_SM1;
					break;
				}

				if(hurdleSM2done)
				{
					hurdleSM2done=false;//consume
					MAIN_STATE = RESTART_SM2;
					break;
				}
				
				break;
			case STARTAGAIN:
				//1:require both SM's to be in IDLE state
				//2:restart bg world
				
				if(SM1_STATE==IDLE && SM2_STATE==IDLE)
				{
					GameAttribute.instance.bgWorldReset = false;
					// Resetting the style sequence and passing through START_SM1 and START_SM2
					// again sets both firstIntro flags, so the new segments are laid out relative
					// to the player once more.
					gs.StyleSeq.resetId();
					MAIN_STATE=START_SM1;
					Debug.Log("START SM1");
				}
				break;
			case RESTART_SM1:
				// Unlike START_SM1, this does not set firstIntroSM1Chars, so the new segment
				// chains on from queue 1's end point.
				startHurdlesSM1 = true;
				MAIN_STATE = WAIT;
				break;
			case RESTART_SM2:
				startHurdlesSM2=true;
				MAIN_STATE = WAIT;
				break;

			// Nothing in this class moves the main machine into these states; they only hold.
			case COLLISION:
			case GAMEOVER:
				break;
		}
	}

	/// <summary>
	/// Cycles IDLE, INTRO, MOVING and back to IDLE once per segment of queue 0.
	/// </summary>
	private void runHurdlesSM1()
	{
		switch (SM1_STATE)
		{
			case IDLE:
				if(startHurdlesSM1)
				{
					introSM1done=false;
					// The coroutine is started and the state switched in the same step, so a set
					// startHurdlesSM1 cannot start a second intro.
					StartCoroutine(introSM1());				
					SM1_STATE = INTRO;
				}
				break;
			case INTRO:
				if(introSM1done)
				{					
					frameCnt = 0;
    				SM1_STATE = MOVING;
    			}
    			else
    			{
     				SM1_STATE = INTRO;
				}
				break;
			case MOVING:
				// The segment is passed once the trailing reference clears the end point; for
				// example, with the end point at x=124 and the player at 145, 145-20=125>124. A
				// pending world reset ends the segment at once, so STARTAGAIN can find this
				// machine in IDLE.
				if(player.transform.position.x-iniOffset > qBg[0].EpObj.transform.position.x || GameAttribute.instance.bgWorldReset)
				{	
					startHurdlesSM1=false;
					firstIntroSM1Chars=false;
					hurdleSM1done=true;
					SM1_STATE = IDLE;
				}
				break;
			
			case COLLISION:
			case GAMEOVER:
				break;
		}
	}

	/// <summary>
	/// Builds queue 0's next segment over several frames: pick a style, park the queue's active
	/// objects, fix the start position, then place rows 0 to 4 in order.
	/// </summary>
	IEnumerator introSM1()
	{
		int[] sr = new int[2];
		int start = 0;
		int end = 0;	

		float bgOffset;
		
		//updated code
		int row0NumCnt = 0;
		int row1NumCnt = 0;
		int row2NumCnt = 0;
		int row3NumCnt = 0;
		int row4NumCnt = 0;
		
		//updated code
		if(!GameAttribute.instance.Unicorn)
		{
			//style id without unicorn
			sr = gs.StyleSeq.getStyleSeq();
			// getStyleSeq yields an inclusive range of style ids.
			start = sr[0];	
			end = sr[1];
		}
		else
		{			
			//style id with unicorn
			start = 21;
			end = 30;
		}
		//UnityEngine.Random.range: max is exclusive
		currSM1styleId = UnityEngine.Random.Range(0, end-start+1)+start;	
		Debug.Log("BG currSM1styleId=" + currSM1styleId);
		
		currSM1styleName = gs.BgStyleObj[currSM1styleId].getStyleName();
		// Rows with zero characters are skipped below.
		row0NumCnt = gs.BgStyleObj[currSM1styleId].getNumChars(0);
		row1NumCnt = gs.BgStyleObj[currSM1styleId].getNumChars(1);
		row2NumCnt = gs.BgStyleObj[currSM1styleId].getNumChars(2);
		row3NumCnt = gs.BgStyleObj[currSM1styleId].getNumChars(3);
		row4NumCnt = gs.BgStyleObj[currSM1styleId].getNumChars(4);
		

		//reset chars
		//go gnd
		for(int k=0; k<gnd_Prefab.Count; ++k)
		{
			int numObj = NumPF_BG[k];
			for(int l=0; l<numObj; ++l)
			{
				// Only objects flagged active are parked. Detaching them matters because
				// re-seating parentObj for the new segment would otherwise carry them along.
				if(qBg[0].gndComp[k].gndObj[l].bgItemActive)
				{
					qBg[0].gndComp[k].gndObj[l].transform.position = posStart;
					qBg[0].gndComp[k].gndObj[l].bgItemActive = false;
					qBg[0].gndComp[k].gndObj[l].transform.parent = null;
				}
			}
		}	
		
		// Each pool kind is reset in its own frame.
		yield return 0;
		
		//go item
		for(int k=0; k<item_Prefab.Count; ++k)
		{
			int numObj = NumPF_ITEM[k];
			for(int l=0; l<numObj; ++l)
			{
				if(qBg[0].hurdle[k].itemObj[l].itemActive)
				{
					qBg[0].hurdle[k].itemObj[l].transform.position = posStart;
					qBg[0].hurdle[k].itemObj[l].itemActive = false;
					qBg[0].hurdle[k].itemObj[l].transform.parent = null;
				}
			}
		}	
		
		yield return 0;
		
		//go coin
		for(int k=0; k<NumCOIN_GRP; ++k)
		{
			// Checks nine coins per group, the most any coin case in introduceChars places.
			int numObj = 9;//a 3x3 grid
			for(int l=0; l<numObj; ++l)
			{
				if(qBg[0].coinGrp[k].itemObj[l].itemActive)
				{
					qBg[0].coinGrp[k].itemObj[l].transform.position = posStart;
					qBg[0].coinGrp[k].itemObj[l].itemActive = false;
					qBg[0].coinGrp[k].itemObj[l].transform.parent = null;
				}
			}
		}

		if(firstIntroSM1Chars)
		{
			// For the first segment the start is player.x-20+48, that is 28 ahead of the player.
			bgOffset = BgWidth/2f;
		} else {
			bgOffset=BgWidth;
		}
		
		float ep2x = qBg[1].EpObj.transform.position.x;
		if(firstIntroSM1Chars)
		{
			bgPosSM1.x=player.transform.position.x-iniOffset + bgOffset;
		}
		else
		{
			// Later segments begin at queue 1's end-point world x, so the two queues butt up
			// against each other.
			bgPosSM1.x=ep2x;
		}
		
		yield return 0;
		
		if(row0NumCnt>0)
		{
			introSM1LoopDone=false;
			// Rows run one after another because introduceChars signals completion through the
			// single introSM1LoopDone flag.
			StartCoroutine(introduceChars(0, 0, currSM1styleId, bgPosSM1));
			while(!introSM1LoopDone)
			{
				yield return 0;
			}
		}
		
		if(row1NumCnt>0)
		{
			introSM1LoopDone=false;
			StartCoroutine(introduceChars(0, 1, currSM1styleId, bgPosSM1));
			while(!introSM1LoopDone)
			{
				yield return 0;
			}	
		}
		
		if(row2NumCnt>0)
		{
			introSM1LoopDone=false;		
			StartCoroutine(introduceChars(0, 2, currSM1styleId, bgPosSM1));
			while(!introSM1LoopDone)
			{
				yield return 0;
			}
		}
		
		if(row3NumCnt>0)
		{
			introSM1LoopDone=false;
			StartCoroutine(introduceChars(0, 3, currSM1styleId, bgPosSM1));
			while(!introSM1LoopDone)
			{
				yield return 0;
			}
		}
		
		if(row4NumCnt>0)
		{
			introSM1LoopDone=false;
			StartCoroutine(introduceChars(0, 4, currSM1styleId, bgPosSM1));
			while(!introSM1LoopDone)
			{
				yield return 0;
			}
		}
		// Reached only after every non-empty row has finished; runHurdlesSM1 then enters MOVING.
		introSM1done=true;
		yield break;
	}
	
	/// <summary>
	/// Same cycle as runHurdlesSM1 for queue 1, checked against qBg[1]'s end point.
	/// </summary>
	private void runHurdlesSM2()
	{
		switch (SM2_STATE)
		{
			case IDLE:
				if(startHurdlesSM2)
				{
					introSM2done=false;
					StartCoroutine(introSM2());
				    SM2_STATE = INTRO;
				}
				break;
			case INTRO:
				if(introSM2done)
				{
    				SM2_STATE = MOVING;
    			}
    			else
    			{
     				SM2_STATE = INTRO;
				}
				break;	
			case MOVING:
				if(player.transform.position.x-iniOffset > qBg[1].EpObj.transform.position.x || GameAttribute.instance.bgWorldReset)
				{
					firstIntroSM2Chars=false;
					startHurdlesSM2=false;
					hurdleSM2done=true;
					SM2_STATE = IDLE;
				}
				break;
			case COLLISION:
			case GAMEOVER:
				break;
		}
	}

	/// <summary>
	/// Same steps as introSM1 for queue 1; only the first-segment offset and the end point it
	/// chains from differ.
	/// </summary>
	IEnumerator introSM2()
	{
		int[] sr = new int[2];
		int start = 0;
		int end = 0;	

		float bgOffset;
		
		//updated code
		int row0NumCnt = 0;
		int row1NumCnt = 0;
		int row2NumCnt = 0;
		int row3NumCnt = 0;
		int row4NumCnt = 0;
		
		//updated code
		if(!GameAttribute.instance.Unicorn)
		{
			//style id without unicorn
			sr = gs.StyleSeq.getStyleSeq();
			start = sr[0];	
			end = sr[1];
		}
		else
		{			
			//style id with unicorn
			start = 21;
			end = 30;
		}
		//UnityEngine.Random.range: max is exclusive
		currSM2styleId = UnityEngine.Random.Range(0, end-start+1)+start;	
		Debug.Log("currSM2styleId=" + currSM2styleId);
		
		currSM2styleName = gs.BgStyleObj[currSM2styleId].getStyleName();
		row0NumCnt = gs.BgStyleObj[currSM2styleId].getNumChars(0);
		row1NumCnt = gs.BgStyleObj[currSM2styleId].getNumChars(1);
		row2NumCnt = gs.BgStyleObj[currSM2styleId].getNumChars(2);
		row3NumCnt = gs.BgStyleObj[currSM2styleId].getNumChars(3);
		row4NumCnt = gs.BgStyleObj[currSM2styleId].getNumChars(4);
		

		//reset chars
		//go gnd
		for(int k=0; k<gnd_Prefab.Count; ++k)
		{
			int numObj = NumPF_BG[k];
			for(int l=0; l<numObj; ++l)
			{
				if(qBg[1].gndComp[k].gndObj[l].bgItemActive)
				{
					qBg[1].gndComp[k].gndObj[l].transform.position = posStart;
					qBg[1].gndComp[k].gndObj[l].bgItemActive = false;
					qBg[1].gndComp[k].gndObj[l].transform.parent = null;
				}
			}
		}	
		
		yield return 0;
			
		//go item
		for(int k=0; k<item_Prefab.Count; ++k)
		{
			int numObj = NumPF_ITEM[k];
			for(int l=0; l<numObj; ++l)
			{
				if(qBg[1].hurdle[k].itemObj[l].itemActive)
				{
					qBg[1].hurdle[k].itemObj[l].transform.position = posStart;
					qBg[1].hurdle[k].itemObj[l].itemActive = false;
					qBg[1].hurdle[k].itemObj[l].transform.parent = null;
				}
			}
		}	
		
		yield return 0;
		
		//go coin
		for(int k=0; k<NumCOIN_GRP; ++k)
		{
			int numObj = 9;//a 3x3 grid
			for(int l=0; l<numObj; ++l)
			{
				if(qBg[1].coinGrp[k].itemObj[l].itemActive)
				{
					qBg[1].coinGrp[k].itemObj[l].transform.position = posStart;
					qBg[1].coinGrp[k].itemObj[l].itemActive = false;
					qBg[1].coinGrp[k].itemObj[l].transform.parent = null;
				}
			}
		}


		if(firstIntroSM2Chars)
		{
			// First segment: player.x-20+144, that is 124 ahead, one BgWidth beyond SM1's first
			// start, each measured from the player's position when its coroutine reaches this
			// point.
			bgOffset = BgWidth + BgWidth/2f;
		} else {
			bgOffset=BgWidth;
		}		
		
		float ep1x = qBg[0].EpObj.transform.position.x;
		if(firstIntroSM2Chars)
		{
			bgPosSM2.x=player.transform.position.x-iniOffset + bgOffset;
		}
		else
		{
			// Later segments begin at queue 0's end-point world x.
			bgPosSM2.x=ep1x;
		}		
		
		yield return 0;
		
		if(row0NumCnt>0)
		{
			introSM2LoopDone=false;
			StartCoroutine(introduceChars(1, 0, currSM2styleId, bgPosSM2));
			while(!introSM2LoopDone)
			{
				yield return 0;
			}
		}
		
		if(row1NumCnt>0)
		{
			introSM2LoopDone=false;			
			StartCoroutine(introduceChars(1, 1, currSM2styleId, bgPosSM2));
			while(!introSM2LoopDone)
			{
				yield return 0;
			}
		}
		
		if(row2NumCnt>0)
		{
			introSM2LoopDone=false;		
			StartCoroutine(introduceChars(1, 2, currSM2styleId, bgPosSM2));
			while(!introSM2LoopDone)
			{
				yield return 0;
			}
		}
		
		if(row3NumCnt>0)
		{
			introSM2LoopDone=false;		
			StartCoroutine(introduceChars(1, 3, currSM2styleId, bgPosSM2));
			while(!introSM2LoopDone)
			{
				yield return 0;
			}
		}
		
		if(row4NumCnt>0)
		{
			introSM2LoopDone=false;
			StartCoroutine(introduceChars(1, 4, currSM2styleId, bgPosSM2));
			while(!introSM2LoopDone)
			{
				yield return 0;
			}
		}
		
		introSM2done=true;
		yield break;
	}

	/// <summary>
	/// Places every character of one row of a style for queue SM, one character per frame. Each
	/// character's column and row become a local position, the queue's parent is re-seated at
	/// bgpos, and the matching pooled object is attached there. bgpos is a Vector3 copy, so later
	/// changes to bgPosSM1 or bgPosSM2 do not affect a running call.
	/// </summary>
	IEnumerator introduceChars(int SM, int row, int style, Vector3 bgpos)	
	{
		int[] ret=new int[4];
		int startCol=0;
		int startRow=0;
		int charName=0;
		int charRpath=0;
		int cnt = gs.BgStyleObj[style].getNumChars(row); //updated
		int ic=0;
		
		float lx = 0f, ly = 0f;
		
		//char
		for(int i=0; i<cnt; ++i)
		{	
			// getChars returns column, row, character name and a fourth value, in that order.
			ret = gs.BgStyleObj[style].getChars(row, i);			
			startCol = ret[0];
			startRow = ret[1];
			charName = ret[2];
			charRpath= ret[3];
	
			// The end point (GD.EP) is pushed one BgStep to the right of its column, to the far edge
			// of that cell. Column 7 gives 7*12+12 = 96, one full BgWidth.
			if(charName==GD.EP)
			{				
				lx = startCol*BgStep+BgStep;
			}
			else
			{				
				// Other characters start at the near edge of their column; for example, column 3
				// gives 36.
				lx = startCol*BgStep;
			}		

			print("startRow = " + startRow);
			// Rows GD.TOP to GD.BOT map top to bottom onto fixed heights from 5.5 down to -5.5. Any other
			// row value keeps the ly from the previous character.
			if(startRow==GD.TOP)
			{
				ly = topLy;
			}
			else if(startRow==GD.SUBT)
			{
				ly = subtLy;
			}
			else if(startRow==GD.MID)
			{
				ly = midLy;
			}
			else if(startRow==GD.SUBB)
			{
				ly = subbLy;
			}
			else if(startRow==GD.BOT)
			{
				ly = botLy;
			}
			// Every character re-seats the parent at the same bgpos before attaching its object.
			qBg[SM].parentObj.transform.position = bgpos;

			int numCoins; //updated
			// Each character name owns one fixed pool slot, so a name listed twice in a segment
			// moves the same object to the later spot. A name matching no case places nothing but
			// still costs a frame.
			switch(charName)
			{
				// GreenStrip01 to 04 take slots 0 to 3 of gndComp[0]; GreenLong01 to uniStrip3
				// take slots 0 to 3 of gndComp[1].
				case PF_BG.GreenStrip01:
					qBg[SM].gndComp[0].gndObj[0].transform.parent = qBg[SM].parentObj.transform;
					qBg[SM].gndComp[0].gndObj[0].transform.localPosition = new Vector3(lx, ly, 0);
					qBg[SM].gndComp[0].gndObj[0].bgItemActive = true;				
					break;
				case PF_BG.GreenStrip02:
					qBg[SM].gndComp[0].gndObj[1].transform.parent = qBg[SM].parentObj.transform;
					qBg[SM].gndComp[0].gndObj[1].transform.localPosition = new Vector3(lx, ly, 0);
					qBg[SM].gndComp[0].gndObj[1].bgItemActive = true;								
					break;
				case PF_BG.GreenStrip03:
					qBg[SM].gndComp[0].gndObj[2].transform.parent = qBg[SM].parentObj.transform;
					qBg[SM].gndComp[0].gndObj[2].transform.localPosition = new Vector3(lx, ly, 0);
					qBg[SM].gndComp[0].gndObj[2].bgItemActive = true;								
					break;
				case PF_BG.GreenStrip04:
					qBg[SM].gndComp[0].gndObj[3].transform.parent = qBg[SM].parentObj.transform;
					qBg[SM].gndComp[0].gndObj[3].transform.localPosition = new Vector3(lx, ly, 0);					
					qBg[SM].gndComp[0].gndObj[3].bgItemActive = true;								
					break;
				case PF_BG.GreenLong01:
					qBg[SM].gndComp[1].gndObj[0].transform.parent = qBg[SM].parentObj.transform;
					qBg[SM].gndComp[1].gndObj[0].transform.localPosition = new Vector3(lx, ly, 0);
					qBg[SM].gndComp[1].gndObj[0].bgItemActive = true;								
					break;
				case PF_BG.GreenLong02:
					qBg[SM].gndComp[1].gndObj[1].transform.parent = qBg[SM].parentObj.transform;
					qBg[SM].gndComp[1].gndObj[1].transform.localPosition = new Vector3(lx, ly, 0);
					qBg[SM].gndComp[1].gndObj[1].bgItemActive = true;								
					break;
				case PF_BG.uniStrip2:
					qBg[SM].gndComp[1].gndObj[2].transform.parent = qBg[SM].parentObj.transform;
					qBg[SM].gndComp[1].gndObj[2].transform.localPosition = new Vector3(lx, ly, 0);
					qBg[SM].gndComp[1].gndObj[2].bgItemActive = true;								
					break;
				case PF_BG.uniStrip3:
					qBg[SM].gndComp[1].gndObj[3].transform.parent = qBg[SM].parentObj.transform;
					qBg[SM].gndComp[1].gndObj[3].transform.localPosition = new Vector3(lx, ly, 0);
					qBg[SM].gndComp[1].gndObj[3].bgItemActive = true;								
					break;
				case PF_BG.uniStrip4:
					qBg[SM].gndComp[2].gndObj[0].transform.parent = qBg[SM].parentObj.transform;
					qBg[SM].gndComp[2].gndObj[0].transform.localPosition = new Vector3(lx, ly, 0);
					qBg[SM].gndComp[2].gndObj[0].bgItemActive = true;								
					break;

				//updated
				case GD.GND2_S1:
					// The GD ground names take the remaining slots of gndComp[2] and gndComp[3],
					// and each LGND pair takes the two slots of one of gndComp[4] to gndComp[8].
					qBg[SM].gndComp[2].gndObj[1].transform.parent = qBg[SM].parentObj.transform;
					qBg[SM].gndComp[2].gndObj[1].transform.localPosition = new Vector3(lx, ly, 0);
					qBg[SM].gndComp[2].gndObj[1].bgItemActive = true;
					break;

				case GD.GND2_S2:
					qBg[SM].gndComp[2].gndObj[2].transform.parent = qBg[SM].parentObj.transform;
					qBg[SM].gndComp[2].gndObj[2].transform.localPosition = new Vector3(lx, ly, 0);
					qBg[SM].gndComp[2].gndObj[2].bgItemActive = true;
					break;
				case GD.GND2_S3:
					qBg[SM].gndComp[2].gndObj[3].transform.parent = qBg[SM].parentObj.transform;
					qBg[SM].gndComp[2].gndObj[3].transform.localPosition = new Vector3(lx, ly, 0);
					qBg[SM].gndComp[2].gndObj[3].bgItemActive = true;
					break;
				case GD.GND3_S0:
					qBg[SM].gndComp[3].gndObj[0].transform.parent = qBg[SM].parentObj.transform;
					qBg[SM].gndComp[3].gndObj[0].transform.localPosition = new Vector3(lx, ly, 0);
					qBg[SM].gndComp[3].gndObj[0].bgItemActive = true;
					break;
				case GD.GND3_S1:
					qBg[SM].gndComp[3].gndObj[1].transform.parent = qBg[SM].parentObj.transform;
					qBg[SM].gndComp[3].gndObj[1].transform.localPosition = new Vector3(lx, ly, 0);
					qBg[SM].gndComp[3].gndObj[1].bgItemActive = true;
					break;
				case GD.GND3_S2:
					qBg[SM].gndComp[3].gndObj[2].transform.parent = qBg[SM].parentObj.transform;
					qBg[SM].gndComp[3].gndObj[2].transform.localPosition = new Vector3(lx, ly, 0);
					qBg[SM].gndComp[3].gndObj[2].bgItemActive = true;
					break;
				case GD.GND3_S3:
					qBg[SM].gndComp[3].gndObj[3].transform.parent = qBg[SM].parentObj.transform;
					qBg[SM].gndComp[3].gndObj[3].transform.localPosition = new Vector3(lx, ly, 0);
					qBg[SM].gndComp[3].gndObj[3].bgItemActive = true;
					break;

				case GD.LGND0_S0:
					qBg[SM].gndComp[4].gndObj[0].transform.parent = qBg[SM].parentObj.transform;
					qBg[SM].gndComp[4].gndObj[0].transform.localPosition = new Vector3(lx, ly, 0);
					qBg[SM].gndComp[4].gndObj[0].bgItemActive = true;								
					break;
				case GD.LGND0_S1:
					qBg[SM].gndComp[4].gndObj[1].transform.parent = qBg[SM].parentObj.transform;
					qBg[SM].gndComp[4].gndObj[1].transform.localPosition = new Vector3(lx, ly, 0);
					qBg[SM].gndComp[4].gndObj[1].bgItemActive = true;								
					break;
				case GD.LGND1_S0:
					qBg[SM].gndComp[5].gndObj[0].transform.parent = qBg[SM].parentObj.transform;
					qBg[SM].gndComp[5].gndObj[0].transform.localPosition = new Vector3(lx, ly, 0);
					qBg[SM].gndComp[5].gndObj[0].bgItemActive = true;								
					break;
				case GD.LGND1_S1:
					qBg[SM].gndComp[5].gndObj[1].transform.parent = qBg[SM].parentObj.transform;
					qBg[SM].gndComp[5].gndObj[1].transform.localPosition = new Vector3(lx, ly, 0);
					qBg[SM].gndComp[5].gndObj[1].bgItemActive = true;								
					break;
				case GD.LGND2_S0:
					qBg[SM].gndComp[6].gndObj[0].transform.parent = qBg[SM].parentObj.transform;
					qBg[SM].gndComp[6].gndObj[0].transform.localPosition = new Vector3(lx, ly, 0);
					qBg[SM].gndComp[6].gndObj[0].bgItemActive = true;								
					break;
				case GD.LGND2_S1:
					qBg[SM].gndComp[6].gndObj[1].transform.parent = qBg[SM].parentObj.transform;
					qBg[SM].gndComp[6].gndObj[1].transform.localPosition = new Vector3(lx, ly, 0);
					qBg[SM].gndComp[6].gndObj[1].bgItemActive = true;								
					break;
				case GD.LGND3_S0:
					qBg[SM].gndComp[7].gndObj[0].transform.parent = qBg[SM].parentObj.transform;
					qBg[SM].gndComp[7].gndObj[0].transform.localPosition = new Vector3(lx, ly, 0);
					qBg[SM].gndComp[7].gndObj[0].bgItemActive = true;								
					break;
				case GD.LGND3_S1:
					qBg[SM].gndComp[7].gndObj[1].transform.parent = qBg[SM].parentObj.transform;
					qBg[SM].gndComp[7].gndObj[1].transform.localPosition = new Vector3(lx, ly, 0);
					qBg[SM].gndComp[7].gndObj[1].bgItemActive = true;								
					break;
				case GD.LGND4_S0:
					qBg[SM].gndComp[8].gndObj[0].transform.parent = qBg[SM].parentObj.transform;
					qBg[SM].gndComp[8].gndObj[0].transform.localPosition = new Vector3(lx, ly, 0);
					qBg[SM].gndComp[8].gndObj[0].bgItemActive = true;								
					break;
				case GD.LGND4_S1:
					qBg[SM].gndComp[8].gndObj[1].transform.parent = qBg[SM].parentObj.transform;
					qBg[SM].gndComp[8].gndObj[1].transform.localPosition = new Vector3(lx, ly, 0);
					qBg[SM].gndComp[8].gndObj[1].bgItemActive = true;								
					break;

				//items
				case GD.ROCK0:
					// The first rock and first tree sit one unit above their row; the second
					// copies sit on it.
					qBg[SM].hurdle[0].itemObj[0].transform.parent = qBg[SM].parentObj.transform;
					qBg[SM].hurdle[0].itemObj[0].transform.localPosition = new Vector3(lx, ly+1f, 0);
					qBg[SM].hurdle[0].itemObj[0].itemActive = true;				
					break;
				case GD.ROCK1:
					qBg[SM].hurdle[0].itemObj[1].transform.parent = qBg[SM].parentObj.transform;
					qBg[SM].hurdle[0].itemObj[1].transform.localPosition = new Vector3(lx, ly, 0);
					qBg[SM].hurdle[0].itemObj[1].itemActive = true;					
					break;
				case GD.TREE0:
					qBg[SM].hurdle[1].itemObj[0].transform.parent = qBg[SM].parentObj.transform;
					qBg[SM].hurdle[1].itemObj[0].transform.localPosition = new Vector3(lx, ly+1f, 0);
					qBg[SM].hurdle[1].itemObj[0].itemActive = true;				
					break;
				case GD.TREE1:
					qBg[SM].hurdle[1].itemObj[1].transform.parent = qBg[SM].parentObj.transform;
					qBg[SM].hurdle[1].itemObj[1].transform.localPosition = new Vector3(lx, ly, 0);
					qBg[SM].hurdle[1].itemObj[1].itemActive = true;				
					break;

				//
				//2-story jump
				case GD.POWER_2X:
					// Power-ups are raised by gnd0Yoff. The raised ly persists for the next
					// character if that character's row is not one of the five known rows.
					ly=ly+gnd0Yoff;
					qBg[SM].hurdle[3].itemObj[0].transform.parent = qBg[SM].parentObj.transform;
					qBg[SM].hurdle[3].itemObj[0].transform.localPosition = new Vector3(lx, ly, 0);
					qBg[SM].hurdle[3].itemObj[0].itemActive = true;				
					break;
				case GD.POWER_MAGNET:
					ly=ly+gnd0Yoff;				
					qBg[SM].hurdle[4].itemObj[0].transform.parent = qBg[SM].parentObj.transform;
					qBg[SM].hurdle[4].itemObj[0].transform.localPosition = new Vector3(lx, ly, 0);
					qBg[SM].hurdle[4].itemObj[0].itemActive = true;				
					break;
				case GD.POWER_TRANSFORM:
					ly=ly+gnd0Yoff;				
					qBg[SM].hurdle[5].itemObj[0].transform.parent = qBg[SM].parentObj.transform;
					qBg[SM].hurdle[5].itemObj[0].transform.localPosition = new Vector3(lx, ly, 0);
					qBg[SM].hurdle[5].itemObj[0].itemActive = true;				
					break;
				
				
				//coin
				case GD.GND0_COINGRP_LIN:
					// Each coin-group case fills the first numCoins coins of one coinGrp entry;
					// for example, this case uses 6 coins of group 0, and from a BOT row ly
					// becomes -5.5+5=-0.5 before the table offsets are applied.
					numCoins = 6;					
					ly=ly+gnd0Yoff;									
					for(int k = 0; k<numCoins; ++k)
					{
						// Coin positions come from lookup tables in BgLut, offset from lx and ly.
						// Arc tables subtract Y to go down from the raised start, while the grid
						// table (GD.SIN_LUT0) adds Y.
						float nx = lx + bl.BgLutObj[GD.COS_LUT0].getX(k);
						float ny = ly - bl.BgLutObj[GD.COS_LUT0].getY(k);
						qBg[SM].coinGrp[0].itemObj[k].transform.parent = qBg[SM].parentObj.transform;
						qBg[SM].coinGrp[0].itemObj[k].transform.localPosition = new Vector3(nx, ny, 0);
						qBg[SM].coinGrp[0].itemObj[k].itemActive = true;
						++ic;
					}
					break;
				case GD.GND0_COINGRP_GIG_GAG:
					numCoins = 8;					
					// This grid and GND2_COINGRP_RND below start 3 above the row and read the same
					// table, but fill different groups (1 and 5) with 8 and 9 coins.
					ly=ly+3f;
					for(int k = 0; k<numCoins; ++k)
					{
						float nx = lx + bl.BgLutObj[GD.SIN_LUT0].getX(k);
						float ny = ly + bl.BgLutObj[GD.SIN_LUT0].getY(k);
						qBg[SM].coinGrp[1].itemObj[k].transform.parent = qBg[SM].parentObj.transform;
						qBg[SM].coinGrp[1].itemObj[k].transform.localPosition = new Vector3(nx, ny, 0);
						qBg[SM].coinGrp[1].itemObj[k].itemActive = true;
						++ic;
					}
					break;
				case GD.GND1_COINGRP_LIN:
					numCoins = 7;		
					ly=ly+gnd1Yoff;
					for(int k = 0; k<numCoins; ++k)
					{
						float nx = lx + bl.BgLutObj[GD.SIN_LUT1].getX(k);
						float ny = ly - bl.BgLutObj[GD.SIN_LUT1].getY(k);
						qBg[SM].coinGrp[2].itemObj[k].transform.parent = qBg[SM].parentObj.transform;
						qBg[SM].coinGrp[2].itemObj[k].transform.localPosition = new Vector3(nx, ny, 0);
						qBg[SM].coinGrp[2].itemObj[k].itemActive = true;
						++ic;
					}
					break;
				case GD.GND1_COINGRP_RND:
					numCoins = 8;
					ly=ly+gnd1Yoff;
					for(int k = 0; k<numCoins; ++k)
					{
						float nx = lx + bl.BgLutObj[GD.SIN_LUT2].getX(k);
						float ny = ly - bl.BgLutObj[GD.SIN_LUT2].getY(k);
						qBg[SM].coinGrp[3].itemObj[k].transform.parent = qBg[SM].parentObj.transform;
						qBg[SM].coinGrp[3].itemObj[k].transform.localPosition = new Vector3(nx, ny, 0);
						qBg[SM].coinGrp[3].itemObj[k].itemActive = true;
						++ic;
					}
					break;
			
				case GD.GND2_COINGRP_LIN:
					numCoins = 6;					
					ly=ly+gnd0Yoff;			
					for(int k = 0; k<numCoins; ++k)
					{
						float nx = lx + bl.BgLutObj[GD.COS_LUT1].getX(k);
						float ny = ly - bl.BgLutObj[GD.COS_LUT1].getY(k);
						qBg[SM].coinGrp[4].itemObj[k].transform.parent = qBg[SM].parentObj.transform;
						qBg[SM].coinGrp[4].itemObj[k].transform.localPosition = new Vector3(nx, ny, 0);
						qBg[SM].coinGrp[4].itemObj[k].itemActive = true;
						++ic;
					}
					break;
				case GD.GND2_COINGRP_RND:
					// The largest case, at nine coins, which is why the intro resets check nine
					// coins per group.
					numCoins = 9;					
					ly=ly+3f;		
					for(int k = 0; k<numCoins; ++k)
					{
						float nx = lx + bl.BgLutObj[GD.SIN_LUT0].getX(k);	
						float ny = ly + bl.BgLutObj[GD.SIN_LUT0].getY(k);
						qBg[SM].coinGrp[5].itemObj[k].transform.parent = qBg[SM].parentObj.transform;
						qBg[SM].coinGrp[5].itemObj[k].transform.localPosition = new Vector3(nx, ny, 0);
						qBg[SM].coinGrp[5].itemObj[k].itemActive = true;
						++ic;
					}	
					break;				
				case GD.GND3_COINGRP_LIN:
					numCoins = 6;		
					ly=ly+gnd1Yoff;		

					for(int k = 0; k<numCoins; ++k)
					{
						float nx = lx + bl.BgLutObj[GD.SIN_LUT1].getX(k);
						float ny = ly - bl.BgLutObj[GD.SIN_LUT1].getY(k);
						qBg[SM].coinGrp[6].itemObj[k].transform.parent = qBg[SM].parentObj.transform;
						qBg[SM].coinGrp[6].itemObj[k].transform.localPosition = new Vector3(nx, ny, 0);
						qBg[SM].coinGrp[6].itemObj[k].itemActive = true;
						++ic;
					}
					break;
				case GD.GND3_COINGRP_RND:
					numCoins = 6;		
					ly=ly+gnd1Yoff;	

					for(int k = 0; k<numCoins; ++k)
					{
						float nx = lx + bl.BgLutObj[GD.SIN_LUT2].getX(k);
						float ny = ly - bl.BgLutObj[GD.SIN_LUT2].getY(k);
						qBg[SM].coinGrp[7].itemObj[k].transform.parent = qBg[SM].parentObj.transform;
						qBg[SM].coinGrp[7].itemObj[k].transform.localPosition = new Vector3(nx, ny, 0);
						qBg[SM].coinGrp[7].itemObj[k].itemActive = true;
						++ic;
					}					
					break;

				//EndPoint
				case GD.EP:					
					// Parents the end-point marker to the segment, then overwrites lx and ly with
					// its world position. The MOVING state compares the player against this
					// marker's world x.
					qBg[SM].EpObj.transform.parent = qBg[SM].parentObj.transform;
					qBg[SM].EpObj.transform.localPosition = new Vector3(lx, ly, 0);					
					lx = qBg[SM].EpObj.transform.position.x;
					ly = qBg[SM].EpObj.transform.position.y;
					break;
			}
			yield return 0;
		}
		
		// Signals the waiting intro coroutine of the queue that called this one.
		if(SM==0)
			introSM1LoopDone=true;
		else
			introSM2LoopDone=true;

		yield break;
	}
}
