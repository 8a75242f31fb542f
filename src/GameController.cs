/*
 * Runs fruit eating for the object it sits on. OnTriggerStay shows the eat button near a
 * fruit-tagged trigger and remembers the latest collider, which Eat reads. Eat hides that fruit,
 * shows a display fruit, adds score, locks the joystick and starts wait, which restores everything
 * three seconds later. Update grows any visible display fruit and glides EatingCamera, then resets
 * the fruit scales once all of them are hidden. The score is shared through GamePlay.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GameController : MonoBehaviour {
	
	public Button eating;
	private GameObject Player;
	private Animator animat;
	public GameObject joystick;
	private GamePlay gPlay;
	private PopupWindow pops;
	
	public GameObject lastPosition;
	public GameObject InitialPosition;
	
	public GameObject kiwi;
	public GameObject strwaberry;
	public GameObject banana;
	public GameObject apple;
	public GameObject EatingCamera;
	
	/// <summary>
	/// Last collider reported by OnTriggerStay, whatever its tag; Eat decides on its tag, so it
	/// must be set before Eat runs.
	/// </summary>
	private Collider col;
	
	
	void Start () {
		gPlay = FindObjectOfType<GamePlay>();
		pops = FindObjectOfType<PopupWindow>();
		eating.gameObject.SetActive(false);
		Player = GameObject.FindGameObjectWithTag("Player");
		animat = Player.GetComponent<Animator>();
	}
	
	void Update () {
		if(EatingCamera.activeSelf)
		{
			EatingCamera.transform.LookAt(this.gameObject.transform.position);
			// Moves 1% of the remaining gap to lastPosition each frame, while LookAt keeps the
			// camera aimed at this object.
			EatingCamera.transform.position = Vector3.Lerp(EatingCamera.transform.position , lastPosition.transform.position,0.01f);
		}
		if(apple.gameObject.activeSelf == true)
		{
			// Each frame closes a Time.deltaTime share of the gap to scale 1; at 60 fps from 3
			// that gives 3 - 2/60, about 2.967.
			apple.transform.localScale = Vector3.Lerp(apple.transform.localScale,new Vector3(1,1,1),Time.deltaTime);
		}
		if(kiwi.gameObject.activeSelf == true)
		{
			kiwi.transform.localScale = Vector3.Lerp(kiwi.transform.localScale,new Vector3(1,1,1),Time.deltaTime);
		}
		if(strwaberry.gameObject.activeSelf == true)
		{
			strwaberry.transform.localScale = Vector3.Lerp(strwaberry.transform.localScale,new Vector3(1,1,1),Time.deltaTime);
		}
		if(banana.gameObject.activeSelf == true)
		{
			banana.transform.localScale = Vector3.Lerp(banana.transform.localScale,new Vector3(1,1,1),Time.deltaTime);
		}
		// Once every display fruit is hidden by wait, the start scales are restored so the next
		// meal grows again from them.
		if(apple.activeSelf == false && kiwi.active == false && strwaberry.activeSelf == false && banana.activeSelf == false)
		{
			EatingCamera.SetActive(false);
			apple.transform.localScale = new Vector3(3,3,3);
			kiwi.transform.localScale = new Vector3(4,4,4);
			strwaberry.transform.localScale = new Vector3(6,6,6);
			banana.transform.localScale = new Vector3(3,3,3);
		}
	}
	void OnTriggerEnter(Collider other)
	{
	 	if(other.gameObject.tag == "Strawberry" )
		{
						
		}
		if(other.gameObject.tag == "CheckPoint")
		{
			// Counts toward the level's checkpoint target that GamePlay.Update checks.
			gPlay.checkPointCount++;
		}		
	}
	void OnTriggerStay(Collider other)
	{
		if(other.gameObject.tag == "Strawberry")
		{
			eating.gameObject.SetActive(true);
		}
		if(other.gameObject.tag == "Banana")
		{
			eating.gameObject.SetActive(true);
		}
		if(other.gameObject.tag == "Kiwi")
		{
			eating.gameObject.SetActive(true);
		}
		if(other.gameObject.tag == "Apple")
		{
			eating.gameObject.SetActive(true);
		}
		col=other;	
	}
	
	void OnTriggerExit(Collider other)
	{
		// Any exiting collider turns the eating camera off, not only fruit, and the eat button is
		// hidden on every exit whatever the tag.
		EatingCamera.SetActive(false);
		if(other.gameObject.tag == "Strawberry")
		{
			eating.gameObject.SetActive(false);		
		}
		if(other.gameObject.tag == "Banana")
		{
			eating.gameObject.SetActive(false);		
		}
		if(other.gameObject.tag == "Kiwi")
		{
			eating.gameObject.SetActive(false);		
		}
		if(other.gameObject.tag == "Apple")
		{
			eating.gameObject.SetActive(false);		
		}
		eating.gameObject.SetActive(false);
	}
	
	public void Eat()
	{
		// Checked before GetScore adds 10, so healing happens on the eat that starts at exactly
		// 50, 100, 150 or 200; e.g. 40, eat, 50, then the next eat heals and leaves 60.
		if(gPlay.scoreDoneCount == 50)
		{
			pops.Player.GetComponent<StatusC>().Heal(100, 100);	
		}
		if(gPlay.scoreDoneCount == 100)
		{
			pops.Player.GetComponent<StatusC>().Heal(100, 100);	
		}
		if(gPlay.scoreDoneCount == 150)
		{
			pops.Player.GetComponent<StatusC>().Heal(100, 100);	
		}
		if(gPlay.scoreDoneCount == 200)
		{
			pops.Player.GetComponent<StatusC>().Heal(100, 100);	
		}
		eating.gameObject.SetActive(false);
		EatingCamera.SetActive(true);
		// Starting the camera at InitialPosition lets Update's lerp sweep it toward lastPosition.
		EatingCamera.transform.position = InitialPosition.transform.position;
		if(col.gameObject.tag=="Strawberry")
		{
			col.gameObject.SetActive(false);
			strwaberry.SetActive(true);
			GetScore();
			animat.Play("idle_eat");
			joystick.SetActive(false);
			StartCoroutine("wait");	
		}
		if(col.gameObject.tag=="Banana")
		{
			
			animat.Play("idle_eat");
			banana.SetActive(true);
			GetScore();
			col.gameObject.SetActive(false);
			joystick.SetActive(false);
			StartCoroutine("wait");
			
		}
		if(col.gameObject.tag=="Apple")
		{
		
			animat.Play("idle_eat");
			apple.SetActive(true);
			GetScore();
			col.gameObject.SetActive(false);
			joystick.SetActive(false);
			StartCoroutine("wait");
			
		}
		if(col.gameObject.tag=="Kiwi")
		{
			
			animat.Play("idle_eat");
			kiwi.SetActive(true);
			GetScore();
			col.gameObject.SetActive(false);
			joystick.SetActive(false);
			StartCoroutine("wait");
			
		}
	}
	
	/// <summary>
	/// After three seconds gives control back and hides all display fruits, which lets Update reset
	/// their scales and turn the camera off.
	/// </summary>
	IEnumerator wait()
	{
		yield return new WaitForSeconds(3);
		joystick.SetActive(true);
		strwaberry.SetActive(false);
		kiwi.SetActive(false);
		apple.SetActive(false);
		banana.SetActive(false);
		
	}
	
	/// <summary>
	/// Each eaten fruit is worth 10 points in GamePlay's shared score.
	/// </summary>
	void GetScore()
	{
		gPlay.scoreDoneCount +=10;
	}
}
