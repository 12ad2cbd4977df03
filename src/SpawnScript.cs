using UnityEngine;

/// <summary>
/// Spawns one random prefab from obj at this object's position, then schedules itself again after a
/// random delay between spawnMin and spawnMax.
/// </summary>
public class SpawnScript : MonoBehaviour
{
	public GameObject[] obj;
	private Transform orgPos;
	public float spawnMin =1f;
	public float spawnMax =2f;

	// Use this for initialization
	void Start ()
	{
		Spawn ();

	}

	void Spawn()
	{
		// An empty obj array makes Random.Range(0,0) return 0 and the index throws.
		Instantiate(obj[Random.Range(0,obj.GetLength(0))],transform.position,Quaternion.identity);

		//Restart the spawn function
		Invoke("Spawn", Random.Range(spawnMin,spawnMax));
	}



}
