/*
 * One static flag; raising it brings up the blood overlay.
 */
using UnityEngine;

[System.Serializable]
public class SniperEnemyAI : MonoBehaviour
{
    public static bool isDrawBloodTexture1;
}
