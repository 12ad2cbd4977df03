/*
 * Treats the player entering this trigger as game over. It stops the camera follow, the cloud
 * animation and the life display tracking, spawns a splash where the player is, hides and disables
 * the character, resets it and sets the gameOver flag. The banner ad is shown on most game overs,
 * but every fourth one recreates it instead.
 */
using UnityEngine;
using System.Collections;

public class Remover : MonoBehaviour {
	public GameObject splash;
	private Transform mainCam;
	public GameObject character;
	/// <summary>
	/// Counts game overs since the last banner recreation: hits 1 to 3 show the banner, and hit 4
	/// recreates it and sets the count back to 0.
	/// </summary>
	private int bannerRefreshCnt=0;
	void OnTriggerEnter2D(Collider2D col)
	{
		if (col.gameObject.tag == "Player")
		{
			if(GameAttribute.instance.showBannerAdGameover){
				GameAttribute.instance.showBannerAdGameover=false;
			}
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothCamera2D> ().enabled = false;
			GameObject.Find ("Clouds").GetComponent<Animator> ().enabled = false; 
		   	Instantiate(splash, col.transform.position, transform.rotation);
			GameObject.Find ("UI_life Display").GetComponent<FollowPlayer> ().enabled = false; 
			character.GetComponent<SpriteRenderer>().enabled=false;
			character.GetComponent<PlatformerCharacter2D>().enabled = false;
			character.GetComponent<Platformer2DUserControl>().enabled = false;
			PlatformerCharacter2D.instance.Reset();
			GameAttribute.instance.gameOver=true;
			bannerRefreshCnt++;
			if(bannerRefreshCnt>3){
				StartCoroutine(startBannerAd());
				bannerRefreshCnt=0;
			}
			else{
				AdMobPluginBanner.instance.showBannerAd();
			}
		}

	}

	IEnumerator ReloadGame ()
	{
		// ... pause briefly
		yield return new WaitForSeconds (2f);
		
		// ... and then reload the level.
		Application.LoadLevel (Application.loadedLevel);
	}

	IEnumerator startBannerAd() 
	{
		// Waits one frame at a time until the banner instance exists.
		while(AdMobPluginBanner.instance==null){
			yield return 0;
		}
		AdMobPluginBanner.instance.CreateBannerAd();
	}

}
