/*
 * Holds the level's progress counters and its intro view. Start shows a preview camera at the
 * level's marker and hides the main camera; LevelStart switches to play, enabling enemies and the
 * main UI. Update compares the counters with PopupWindow's targets each frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class GamePlay : MonoBehaviour {
	
	public GameObject[] CameraPosition;
	public GameObject BeforeViewCamera;
	
	public GameObject MainCamC;
	
	public Animator animat;
	
	int level;
	
	private PopupWindow Pops;
	
	private StatusC Stat;
	
	private EnemyScriptsActivator enemyScript;
	
	/// <summary>
	/// Raised by other scripts, such as GameController and PlayerCollisionCheck.
	/// </summary>
	public int enemyDeadCount=0;
	public int checkPointCount=0;
	public int destroyThingsCount=0;
	public int scoreDoneCount=0;
	
	public bool EnemyActivate;
	
	public Text score;
	
	void Awake ()
	{
		enemyScript = FindObjectOfType(typeof(EnemyScriptsActivator)) as EnemyScriptsActivator;
		Pops = FindObjectOfType(typeof(PopupWindow)) as PopupWindow;
		Stat = FindObjectOfType(typeof(StatusC)) as StatusC;
	}
	
	void Start () {
		
		level = PlayerPrefs.GetInt("CurrentLevel");
		
		animat = GetComponent<Animator>();
		
		MainCamC = GameObject.FindGameObjectWithTag("MainCamera");
		MainCamC.SetActive(false);

		Pops.MainPanel.SetActive(false);
		
		for(int i=0;i<CameraPosition.Length;i++)
		{
			CameraPosition[i].SetActive(false);
		}
		
		// Markers are indexed from level 1, so level 1 uses element 0; the stored level must be
		// between 1 and the array length.
		CameraPosition[level-1].SetActive(true);
		
		BeforeViewCamera.SetActive(true);
		BeforeViewCamera.transform.position = CameraPosition[level-1].transform.position;
		BeforeViewCamera.transform.rotation = CameraPosition[level-1].transform.rotation;
	}
	
	public void LevelStart()
	{
		EnemyActivate = true;
		enemyScript.scriptActivate = true;
		Pops.InstructionPanel.SetActive(false);
		BeforeViewCamera.SetActive(false);
		MainCamC.SetActive(true);
		Pops.MainPanel.SetActive(true);
		Pops.PlayerSettings();
	}
	
	void Update () {
		score.text = scoreDoneCount.ToString();
		// All four targets must be met; while they stay met, levelSuccess is called again every
		// frame.
		if(enemyDeadCount >= Pops.taskEnemyCountIndex && checkPointCount >= Pops.taskEnemyCheckPointIndex && scoreDoneCount >= Pops.taskScoreToBeDoneIndex && destroyThingsCount >= Pops.taskThingsToBeDestoyedIndex)
		{
			Pops.levelSuccess();
		}
	}
}
