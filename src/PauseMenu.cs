/*
 * Fills the pause menu's mission text meshes and slides its top and main parts in. Hide moves each
 * part by the opposite offset, so Setup and Hide should alternate.
 */
using UnityEngine;

public class PauseMenu : MonoBehaviour 
{
	public Transform top,main;
	public float topMovementY,mainMovementY;

	public TextMesh[] missionTexts,missionStats;
	
	public void Setup(string[] missionTextsData, string[] missionStatsData, float transitTime)
	{
		for(int i = 0;i < missionTexts.Length;i++)
		{
			// Each data array needs at least as many entries as its matching text array.
			missionTexts[i].text = missionTextsData[i];
		}
		
		for(int i = 0;i < missionStats.Length;i++)
		{
			missionStats[i].text = missionStatsData[i];
		}
		
		StartCoroutine(FunctionLibrary.MoveElementBy(top,new Vector2( 0.0f, -topMovementY ),transitTime));
		StartCoroutine(FunctionLibrary.MoveElementBy(main,new Vector2( 0.0f, mainMovementY ),transitTime));
	}
	
	public void Hide(float transitTime)
	{
		StartCoroutine(FunctionLibrary.MoveElementBy(top,new Vector2( 0.0f, topMovementY ),transitTime));
		StartCoroutine(FunctionLibrary.MoveElementBy(main,new Vector2( 0.0f, -mainMovementY ),transitTime));
	}
	
}
