/*
 * Gives the player four special attacks. Start unlocks buttons by the level stored under
 * "CurrentLevel" and hides all effect groups. Pressing an attack disables its button, starts a
 * cooldown drawn by draining its side image, hides the move button, plays an animation and starts
 * a coroutine that shows the effect after a delay and brings the move button back. Update drains
 * each running cooldown and re-enables the button when its image empties.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GameManager : MonoBehaviour {
	
	[Separator("Player")]
	public GameObject Player;
	
	[Separator("Player Animator")]
	public Animator animat;
	
	[Separator("Effect #1")]
	public GameObject EffectParent;
	public GameObject MainEffect;
	public GameObject EffectLeftHand;
	public GameObject EffectHand;
	
	[Separator("Effect #2")]
	public GameObject EffectParent2;
	public GameObject MainEffect2;
	public GameObject EffectLeftHand2;
	public GameObject EffectHand2;
	
	[Separator("Effect #3")]
	public GameObject EffectParent3;
	public GameObject MainEffect3;
	public GameObject EffectLeftHand3;
	public GameObject EffectHand3;

	[Separator("Effect #4")]
	public GameObject EffectParent4;
	public GameObject MainEffect4;
	public GameObject EffectLeftHand4;
	public GameObject EffectHand4;
	
	[Separator("MoveButton")]
	public GameObject MoveButton;
	
	[Separator("Special Attack Buttons")]
	public Button Attack1Button;
	public Button Attack2Button;
	public Button Attack3Button;
	public Button Attack4Button;
	
	[Separator("Attack side images")]
	public Image Attck1Image;
	public Image Attck2Image;
	public Image Attck3Image;
	public Image Attck4Image;
	
	[Separator("Button Checks")]
	public bool buttonOneCheck;
	public bool buttonTwoCheck;
	public bool buttonThreeCheck;
	public bool buttonFourCheck;
	
	/// <summary>
	/// Read once in Start; only 1, 6, 10 and 13 unlock anything, and every other value leaves all
	/// four buttons locked.
	/// </summary>
	private int Level;
	
	void Start () {
		
		Level = PlayerPrefs.GetInt("CurrentLevel");
		
		print ("level :" + Level);
		
		Attack1Button.interactable = false;
		Attack2Button.interactable = false;
		Attack3Button.interactable = false;
		Attack4Button.interactable = false;
		
		// Level 1 opens all four; 6 the first; 10 the first two; 13 the third and fourth.
		if(Level == 1)
		{
			Attack1Button.interactable = true;
			Attack2Button.interactable = true;
			Attack3Button.interactable = true;
			Attack4Button.interactable = true;
		}
		if(Level == 6)
		{
			Attack1Button.interactable = true;
		}
		if(Level == 10)
		{
			Attack1Button.interactable = true;
			Attack2Button.interactable = true;
		}
		if(Level == 13)
		{
			Attack3Button.interactable = true;
			Attack4Button.interactable = true;
		}
		Player = GameObject.FindGameObjectWithTag("Player");
		animat = Player.GetComponent<Animator>();
		EffectParent.SetActive(false);
		EffectParent2.SetActive(false);
		EffectParent3.SetActive(false);
		EffectParent4.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		// Each flag stays true until its image empties, so the four cooldowns run independently of
		// each other.
		if(buttonOneCheck == true)
		{
			// Image.fillAmount is clamped to 0..1, so the subtraction lands exactly on 0 and the
			// equality test ends the cooldown; from 1 at 0.1 per second that takes 10 seconds.
			Attck1Image.fillAmount -= 0.1f * Time.deltaTime;
			if(Attck1Image.fillAmount == 0)
			{
				Attack1Button.interactable = true;
				buttonOneCheck = false;
			}
		}
		if(buttonTwoCheck == true)
		{
			Attck2Image.fillAmount -= 0.1f * Time.deltaTime;
			if(Attck2Image.fillAmount == 0)
			{
				Attack2Button.interactable = true;
				buttonTwoCheck = false;
			}	
		}
		if(buttonThreeCheck == true)
		{
			Attck3Image.fillAmount -= 0.1f * Time.deltaTime;
			if(Attck3Image.fillAmount == 0)
			{
				Attack3Button.interactable = true;
				buttonThreeCheck = false;
			}		
		}
		if(buttonFourCheck == true)
		{
			Attck4Image.fillAmount -= 0.1f * Time.deltaTime;
			if(Attck4Image.fillAmount == 0)
			{
				Attack4Button.interactable = true;
				buttonFourCheck = false;
			}		
		}
	}
	
	/// <summary>
	/// Button handler for attack one; its effect group is shown at once here, while the other three
	/// attacks show theirs inside their coroutines.
	/// </summary>
	public void AttackFirst()
	{
		buttonOneCheck = true;
		Attck1Image.fillAmount = 1;
		Attack1Button.interactable = false;
		MoveButton.SetActive(false);
		animat.Play("Attack2");
		EffectParent.SetActive(true);
		StartCoroutine("WaitFirstAttack");
	}
	/// <summary>
	/// The main effect appears 0.5 s in; 1 s later movement returns and both effect objects are
	/// hidden, 1.5 s in total.
	/// </summary>
	IEnumerator WaitFirstAttack()
	{
		yield return new WaitForSeconds(0.5f);
		MainEffect.SetActive(true);
		yield return new WaitForSeconds(1f);
		MoveButton.SetActive(true);
		EffectParent.SetActive(false);
		MainEffect.SetActive(false);
	}
	
	public void AttackSecond()
	{
		buttonTwoCheck = true;
		Attck2Image.fillAmount = 1;
		Attack2Button.interactable = false;
		MoveButton.SetActive(false);
		animat.Play("Attack3");
		StartCoroutine("WaitFirstAttack2");
	}
	/// <summary>
	/// Shows the effect 1.5 s after the animation starts and restores movement 1 s later; only
	/// EffectParent2 is switched off at the end.
	/// </summary>
	IEnumerator WaitFirstAttack2()
	{
		yield return new WaitForSeconds(1.5f);
		EffectParent2.SetActive(true);
		MainEffect2.SetActive(true);
		yield return new WaitForSeconds(1f);
		MoveButton.SetActive(true);
		EffectParent2.SetActive(false);
	}
	
	public void AttackThird()
	{
		buttonThreeCheck = true;
		Attck3Image.fillAmount = 1;
		Attack3Button.interactable = false;
		MoveButton.SetActive(false);
		animat.Play("jump");
		StartCoroutine("WaitFirstAttack3");
	}
	/// <summary>
	/// Same pattern as WaitFirstAttack2 but with a 2 s delay, so movement returns 3 s after the
	/// press.
	/// </summary>
	IEnumerator WaitFirstAttack3()
	{
		yield return new WaitForSeconds(2f);
		EffectParent3.SetActive(true);
		MainEffect3.SetActive(true);
		yield return new WaitForSeconds(1f);
		MoveButton.SetActive(true);
		EffectParent3.SetActive(false);
	}
	
	public void AttackFourth()
	{
		buttonFourCheck = true;
		Attck4Image.fillAmount = 1;
		Attack4Button.interactable = false;
		MoveButton.SetActive(false);
		animat.Play("Attack4");
		StartCoroutine("WaitFirstAttack4");
	}
	/// <summary>
	/// Same timings as WaitFirstAttack2: effect at 1.5 s, movement back at 2.5 s.
	/// </summary>
	IEnumerator WaitFirstAttack4()
	{
		yield return new WaitForSeconds(1.5f);
		EffectParent4.SetActive(true);
		MainEffect4.SetActive(true);
		yield return new WaitForSeconds(1f);
		MoveButton.SetActive(true);
		EffectParent4.SetActive(false);
	}
	
	void mail()
	{
	}
}
