/*
 * Waits one second, then loads the scene at build index 1 asynchronously, printing its progress
 * each frame until the load is done.
 */
using UnityEngine;
using System.Collections;

public class SyrivelLogo : MonoBehaviour {
	private AsyncOperation async = null;
	// Use this for initialization
	void Start () {
        StartCoroutine(WaitForLogo());
	}
	
	// Update is called once per frame
	void Update () {

	
	}
	
	
	public IEnumerator WaitForLogo()
    {
        yield return new WaitForSeconds(1);
		StartCoroutine(ReloadGame());
    }
	
	private IEnumerator ReloadGame() {
		async = Application.LoadLevelAsync(1);
		 
		// Checked once per frame until the load reports done.
		while(!async.isDone)
		{
			print("prog=" + async.progress);
			yield return null;
		}
		print("Completed");
	}
}
