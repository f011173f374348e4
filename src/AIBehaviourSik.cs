using UnityEngine;

/// <summary>
/// The enemy's health. It is Invector's AI controller, so the currentHealth that a bullet lowers
/// here is the one EnemyDead and Spawn_Health read.
/// </summary>
public class AIBehaviourSik : Invector.v_AIController
{
	public float damage = 25f;

	public void Takedamage()
	{
		currentHealth -= damage;
	}
}
