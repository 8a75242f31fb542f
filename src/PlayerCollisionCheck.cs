/*
 * Counts checkpoint triggers the player enters, into its own counter and GamePlay's shared one.
 */
using UnityEngine;

public class PlayerCollisionCheck : MonoBehaviour {
	
	public int checkpointCounter;
	
	GamePlay gPlay;
	
	void Start () {
		gPlay = FindObjectOfType(typeof(GamePlay)) as GamePlay;
	}
	
	void Update () {
	
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "CheckPoint")
		{
		 	checkpointCounter++;
			gPlay.checkPointCount++;
		}
		// Saved on every trigger entry, checkpoint or not, so the stored value follows the local
		// counter.
		PlayerPrefs.SetInt("checkCount" , checkpointCounter);
		
	}
}
