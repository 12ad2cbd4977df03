/*
 * Eases the camera each frame so its target sits at 20% of the viewport width and at mid-height;
 * Reset snaps it back to a fixed start position.
 */
using UnityEngine;

public class SmoothCamera2D : MonoBehaviour {

	public float dampTime = 0.15f;
	public Transform target;
	public static SmoothCamera2D instance;
	private Vector3 velocity = Vector3.zero;

	void Start() {
		instance = this;
	}
	
	void Update() {
		if (target)
		{
			Vector3 point = camera.WorldToViewportPoint(target.position);
			// Offset from the world point at viewport (0.2, 0.5), at the target's depth, to the
			// target; moving by it puts the target there.
			Vector3 delta = target.position - camera.ViewportToWorldPoint(new Vector3(0.2f, 0.5f, point.z));
			Vector3 destination = transform.position + delta;
			transform.position = Vector3.SmoothDamp(transform.position, destination, ref velocity, dampTime);
		}
	}
	
	public void Reset(){
		transform.position = new Vector3(13.01575f, -1.366024f, -10);
	}
}
