/*
 * Each frame, finds the Player-tagged object and, once it is within ZombiActivation units of
 * enemy, disables patrolScript and enables AIscript.
 */
using UnityEngine;

[System.Serializable]
public class TowerActivation : MonoBehaviour
{
	public PatrolBehavior patrolScript;
	public SniperEnemyAI AIscript;
	public Transform enemy;
	public Transform player;
	public float ZombiActivation = 10;
	public void Start(){
	}
	public void Update(){
		player = GameObject.FindWithTag("Player").transform;
		// A distance exactly equal to ZombiActivation also triggers the switch.
		if(!(Vector3.Distance(player.position, enemy.position)>ZombiActivation))
		{
			patrolScript.enabled = false;
			AIscript.enabled = true;
		}
	}
}
