/*
 * Static activation distance of 10 and a blood flag, shared.
 */
using UnityEngine;

[System.Serializable]
public class StaticEnemyAI : MonoBehaviour
{
    public static float enemyActivationDistance = 10;
    public static bool isDrawBloodTexture;
}
