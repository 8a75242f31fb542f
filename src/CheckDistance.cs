/*
 * Toggles the particle object each frame on whether the tagged player is within 20 units of this
 * object.
 */
using UnityEngine;

public class CheckDistance : MonoBehaviour {
	
	public GameObject particle;
	private GameObject Player;
	private GamePlay gPlay;
	
	void Start () {
		Player = GameObject.FindGameObjectWithTag("Player");
		gPlay = FindObjectOfType<GamePlay>();
	}
	
	void Update () {
		// While the player is inactive nothing changes, so the particle keeps whatever state it
		// last had.
		if(Player.activeSelf)
		{
			float distance = Vector3.Distance(transform.position,Player.transform.position);
			
			if(distance <= 20f)
			{
				particle.SetActive(true);
			}
			else
			{
				particle.SetActive(false);
			}
		}
	}
}
