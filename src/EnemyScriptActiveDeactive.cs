/*
 * Each frame, enables either the patrol script or the AI script, never both, based on the player's
 * distance to the enemy and whether a death animation is playing.
 */
using System;
using UnityEngine;

[System.Serializable]
public class EnemyScriptActiveDeactive : MonoBehaviour
{
	public PatrolBehavior patrolScript;
	public StaticEnemyAI AIscript;
	public Transform player;
	public Transform enemy;
	public virtual void Start ()
	{
		patrolScript.enabled = true;
		AIscript.enabled = false;
	}
	
	public virtual void Update ()
	{
		// A playing death animation keeps the AI script enabled even when the player is beyond the
		// activation distance.
		if (Vector3.Distance (enemy.position, player.position) < StaticEnemyAI.enemyActivationDistance || animation.IsPlaying ("Daying_on_belt") || animation.IsPlaying ("Daying_on_back") || animation.IsPlaying ("MG_Die_on_back") || animation.IsPlaying ("MG_Die_on_back")) {
			patrolScript.enabled = false;
			AIscript.enabled = true;
		} else {
			patrolScript.enabled = true;
			AIscript.enabled = false;
		}
	}
	 virtual public void Main () {}
}
