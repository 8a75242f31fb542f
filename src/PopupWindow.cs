using UnityEngine;

/// <summary>
/// The level's panels and task targets: shows the character chosen in the shop when the level starts,
/// and the success panel once GamePlay finds all four targets met.
/// </summary>
public class PopupWindow : MonoBehaviour {
	
	public GameObject Player;
	public GameObject MainPanel;
	public GameObject InstructionPanel;
	public GameObject SuccessPanel;
	
	// One model a shop character, in shop order.
	public GameObject[] PlayerModels;
	
	public int taskEnemyCountIndex;
	public int taskEnemyCheckPointIndex;
	public int taskScoreToBeDoneIndex;
	public int taskThingsToBeDestoyedIndex;
	
	private GamePlay gPlay;
	private bool scoreAdded;
	
	void Start () {
		gPlay = FindObjectOfType<GamePlay>();
	}
	
	public void PlayerSettings()
	{
		// The shop saves the shown character as setTexture.
		int chosen = PlayerPrefs.GetInt("setTexture");
		for(int i=0;i<PlayerModels.Length;i++)
		{
			PlayerModels[i].SetActive(i == chosen);
		}
	}
	
	public void levelSuccess()
	{
		MainPanel.SetActive(false);
		SuccessPanel.SetActive(true);
		// GamePlay calls this every frame while the targets stay met, so the score is added once.
		if(!scoreAdded)
		{
			scoreAdded = true;
			PlayerPrefs.SetInt("Totalscore", PlayerPrefs.GetInt("Totalscore") + gPlay.scoreDoneCount);
		}
	}
}
