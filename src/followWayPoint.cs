/*
 * Walks this object through the transforms under spawnPoints in order, looping back to the start,
 * and destroys it half a second after it touches a GroundDestroy trigger.
 */
using UnityEngine;

public class followWayPoint : MonoBehaviour
{
	public Transform spawnPoints;
	private GameObject[] waypoint;
	
	private float mesafe;
	private int sayac=0;
	
	public int hiz;
	
	private int i=0;
	
	public Vector3 hi = Vector3.forward;
	
	// Use this for initialization
	void Start ()
	{
		i = 0;
		foreach (Transform waypoint in spawnPoints)
		{
			
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		
		// GetComponentsInChildren includes spawnPoints itself, so index 0 is the parent and the
		// children follow.
		Transform[] PosList = spawnPoints.GetComponentsInChildren<Transform>();
		
		mesafe = Vector3.Distance(transform.position, PosList[sayac].position);
		
		transform.LookAt(PosList[sayac].position);
		// After LookAt, Translate moves in local space, so each step heads toward the current
		// point.
		transform.Translate( hi / hiz );
		// A point counts as reached within 1 unit; after the last one sayac wraps to 0.
		if (mesafe <= 1f) 
		{ 
			sayac++; 
		}	
		if (sayac >= PosList.Length) 
		{ 
			sayac = 0; 
		}
		
	}
	
	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "GroundDestroy")
		{
			Destroy(this.gameObject, 0.5f);
	}
}
}
