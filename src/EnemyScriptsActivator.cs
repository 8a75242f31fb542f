/*
 * Holds an enemy's patrol and motor components off until GamePlay.EnemyActivate is true, then
 * enables its AI, patrol, status and motor components every frame.
 */
#region

using UnityEngine;

#endregion

public class EnemyScriptsActivator : MonoBehaviour
{
    private AIsetC Ai;
    private PatrollingAiC pAI;
    private StatusC stat;
    private CharacterMotorC cMotor;
    [HideInInspector]
    public bool scriptActivate;
    private GamePlay gPlay;
    private void Awake()
    {
        // Needs a GamePlay object in the scene, because its flag is read just below.
        gPlay = FindObjectOfType(typeof(GamePlay)) as GamePlay;
        Ai = GetComponent<AIsetC>();
        pAI = GetComponent<PatrollingAiC>();
        stat = GetComponent<StatusC>();
        cMotor = GetComponent<CharacterMotorC>();

        if (!gPlay.EnemyActivate)
        {
            pAI.enabled = false;
            cMotor.enabled = false;
        }
    }

    private void Update()
    {
        // Nothing switches the components back off if the flag later turns false.
        if (gPlay.EnemyActivate)
        {
            Ai.enabled = true;
            pAI.enabled = true;
            stat.enabled = true;
            cMotor.enabled = true;

        }
    }


}
