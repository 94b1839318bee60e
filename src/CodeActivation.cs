/*
 * At start, resets counter and the Music and Activated PlayerPrefs to 0; each frame, once player
 * is within ZombiActivation units of enemy, disables patrolScript and enables AIscript.
 */
using UnityEngine;

[System.Serializable]
public class CodeActivation : MonoBehaviour
{
    public PatrolBehavior patrolScript;
    public StaticEnemyAI AIscript;
    public Transform enemy;
    public Transform player;
    public float ZombiActivation = 10;
    public AudioClip music;
    public int counter;

    public virtual void Start()
    {
        counter = 0;
        PlayerPrefs.SetInt("Music", 0);
        PlayerPrefs.SetInt("Activated", 0);
    }

    public virtual void Update()
    {
        // Checked every frame; nothing here switches back.
        if (Vector3.Distance(player.position, enemy.position) <= ZombiActivation)
        {
            patrolScript.enabled = false;
            AIscript.enabled = true;
        }
    }
}
