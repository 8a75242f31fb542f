// Stand-in for the character kit that the level scripts use. Only StatusC has members the scripts call;
// the others are components that the scripts switch on and off, with no behaviour of their own here.
using System;
using UnityEngine;

public class StatusC : MonoBehaviour
{
	public int health, maxHealth;
	public float mana;
	public int maxMana;
	public bool Fighting;

	/// <summary>Adds hp to health and mp to mana, each capped at its maximum.</summary>
	public void Heal(int hp, int mp)
	{
		health = Math.Min(health + hp, maxHealth);
		mana = Math.Min(mana + mp, maxMana);
	}
}

public class AIsetC : MonoBehaviour { }
public class PatrollingAiC : MonoBehaviour { }
public class CharacterMotorC : MonoBehaviour { }
public class PlayerMecanimAnimationC : MonoBehaviour { }
public class AttackTriggerC : MonoBehaviour { }
public class ShowEnemyHealthC : MonoBehaviour { }
public class PlayerInputControllerC : MonoBehaviour { }
