/*
 * Loads the CaveScene scene asynchronously and, while it loads, draws a progress bar and an
 * optional percent label in OnGUI. The rects use the 2048 by 1536 reference layout of the CalOnGUI
 * on the same object. Start fetches that component, and OnGUI needs it.
 */
using UnityEngine;
using System.Collections;

public class loadingPbar : MonoBehaviour {
	private AsyncOperation async = null;
	private bool paint = false;
	private float percentCount = 0f;
	public bool previewProgressBar;
	public bool useShowPercent;
	public Texture2D textureProgressBar_Frame;		//frame of progress bar
	public Texture2D textureProgressBar_Color;	//what show be inside on progress
	public Rect rect_progressbar;					//Progress pos & size
	public Rect rect_percent_text;					//Progress % pos & size
	// Use this for initialization
	private CalOnGUI calOnGUI;
	void Start () {
		calOnGUI = GetComponent(typeof(CalOnGUI)) as CalOnGUI;
		StartCoroutine(WaitForLogo());
	}
	
	// Update is called once per frame
	void Update () {

	
	}
	void OnGUI(){
		if(paint){
			// paint becomes true only after async has been assigned, so async is set whenever this
			// runs.
			percentCount = async.progress;
			//--------Progress bar-------
			GUI.BeginGroup(new Rect(calOnGUI.SetGUI_Left(rect_progressbar.x,rect_progressbar.y,rect_progressbar.width * percentCount,rect_progressbar.height)));
				// The group is clipped to width times progress, and the full-width fill is drawn
				// inside it, so only the loaded fraction shows. At progress 0.5 and width 800, the
				// group is 400 reference units wide.
				if(textureProgressBar_Color == null){
					GUI.Box(new Rect(0,0,calOnGUI.SetGUI_Left(rect_progressbar.x,rect_progressbar.y,rect_progressbar.width,rect_progressbar.height).width,calOnGUI.SetGUI(rect_progressbar.x,rect_progressbar.y,rect_progressbar.width,rect_progressbar.height).height),string.Empty);
				}else{
					GUI.DrawTexture(new Rect(0,0,calOnGUI.SetGUI_Left(rect_progressbar.x,rect_progressbar.y,rect_progressbar.width,rect_progressbar.height).width,calOnGUI.SetGUI(rect_progressbar.x,rect_progressbar.y,rect_progressbar.width,rect_progressbar.height).height),textureProgressBar_Color );
				}
			GUI.EndGroup();
			//-------Progress frame------
			if(textureProgressBar_Frame != null){
				GUI.DrawTexture(calOnGUI.SetGUI_Left(rect_progressbar.x,rect_progressbar.y,rect_progressbar.width,rect_progressbar.height),textureProgressBar_Frame );
			}
			if(useShowPercent){
				// A progress of 0.9 shows as "90%".
				GUI.Label( calOnGUI.SetGUI(rect_percent_text.x,rect_percent_text.y,rect_percent_text.width,rect_percent_text.height),(percentCount*100).ToString("0")+"%");
			}
		}
	}
	
	public IEnumerator WaitForLogo()
    {
        yield return new WaitForSeconds(0);
		// StartCoroutine runs LoadALevel up to its first yield, which assigns async before the
		// next line reads it.
		StartCoroutine(LoadALevel("CaveScene"));
		print("prog=" + async.progress);
    }
	
	private IEnumerator LoadALevel (string levelName) {
		async = Application.LoadLevelAsync(levelName); 
		paint = true;
		while(!async.isDone)
		{
			print("prog=" + async.progress);
			yield return null;
		}
		print("Completed");
	}
}
