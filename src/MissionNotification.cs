/*
 * Shows up to notifications.Length messages at once, one per slot. ShowNotification claims the
 * first free slot, sets its text and moves it by an offset that depends on the slot. WaitAndHide
 * later moves it back by the opposite offset and frees the slot. When every slot is taken, the
 * message is dropped.
 */
using UnityEngine;
using System.Collections;

public class MissionNotification : MonoBehaviour
{
	
	public Transform[] notifications;
	public TextMesh[] texts;
	public float yMovement,displayTime,speed;
	
	private bool[] usedNotifications;
	
	private bool paused;
	
	// Use this for initialization
	void Start ()
	{
		usedNotifications = new bool[notifications.Length];
		paused = false;
	}
	
	public void ShowNotification(string text)
	{
		for(int i = 0;i < usedNotifications.Length;i++)
		{
			if(!usedNotifications[i])
			{
				usedNotifications[i] = true;
				texts[i].text = text;
				// Slot i gets an offset of -(i+1) times yMovement, so with yMovement 2, slot 1
				// gets (0,-4). texts must be at least as long as notifications.
				StartCoroutine(FunctionLibrary.MoveElementBy(notifications[i],new Vector2(0,-(yMovement + i * yMovement)),speed));
				StartCoroutine(WaitAndHide(i));
				break;
			}
		}
	}
	
	IEnumerator WaitAndHide(int index)
	{
		float i = 0.0f;
		float rate = 1.0f / displayTime;
		while (i < 1.0f)
		{
			if(!paused)
			{
				i += Time.deltaTime * rate;
			}
			yield return 0;
		}
		StartCoroutine(FunctionLibrary.MoveElementBy(notifications[index],new Vector2(0,yMovement + index * yMovement),speed));
		// The slot becomes free only after the return move's duration has passed.
		StartCoroutine(FunctionLibrary.CallWithDelay(ResetElement,index,speed));
	}
	
	private void ResetElement(int index)
	{
		usedNotifications[index] = false;
	}
}
