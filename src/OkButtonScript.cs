/*
 * Hides the ok button and stops its Animator at start, then a coroutine shows the button and
 * restarts the Animator after five seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class OkButtonScript : MonoBehaviour
{
	//generic script to delay activation of a button
	public GameObject okButton;
	private Animator animat;
	
	void Start ()
	{
		animat = okButton.GetComponent<Animator>();
		
		animat.enabled = false;
		okButton.SetActive(false);
		
		// The string has to match the coroutine method's name exactly.
		StartCoroutine("wait");
	}
	
	IEnumerator wait()
    {
		yield return new WaitForSeconds(5);
		
		okButton.SetActive(true);
		
		animat.enabled = true;
		
    }
	
	void Update () 
    {	
	}
}
