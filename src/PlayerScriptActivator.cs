/*
 * Keeps the player's control components off until enemies are activated. Awake disables them if
 * EnemyScriptsActivator.scriptActivate is false; Update turns them all back on every frame once
 * that flag is true, which GamePlay.LevelStart sets.
 */
using UnityEngine;

public class PlayerScriptActivator : MonoBehaviour {

	
	private PlayerMecanimAnimationC pAnimC;
	private AttackTriggerC aTriggerC;
	private ShowEnemyHealthC showHealth;
	private PlayerInputControllerC pInputC;
	private PlayerCollisionCheck pCheck;
	private StatusC stat;
	private CharacterMotorC cMotor;
	private EnemyScriptsActivator eScript;
	
	public bool scriptActivate;
	
	void Awake () {
		
		eScript = FindObjectOfType(typeof(EnemyScriptsActivator)) as EnemyScriptsActivator;
		
		pAnimC = GetComponent<PlayerMecanimAnimationC>();
		aTriggerC = GetComponent<AttackTriggerC>();
		showHealth = GetComponent<ShowEnemyHealthC>();
		pInputC = GetComponent<PlayerInputControllerC>();
		pCheck = GetComponent<PlayerCollisionCheck>();
		stat = GetComponent<StatusC>();
		cMotor = GetComponent<CharacterMotorC>();
		// Awake needs the activator and every listed component to exist on this object, since each
		// is dereferenced here.
		if(eScript.scriptActivate == false)
		{
			cMotor.enabled=false;
			pAnimC.enabled=false;
			aTriggerC.enabled=false;
			showHealth.enabled=false;
			pInputC.enabled=false;
			pCheck.enabled=false;
			stat.enabled=false;
			cMotor.enabled=false;

		}
	}
	
	void Update () {
		
		// Nothing here disables them again, so clearing the flag later leaves them enabled.
		if(eScript.scriptActivate == true)
		{
			cMotor.enabled=true;
			pAnimC.enabled=true;
			aTriggerC.enabled=true;
			showHealth.enabled=true;
			pInputC.enabled=true;
			pCheck.enabled=true;
			stat.enabled=true;
			cMotor.enabled=true;
		}

	}
}
