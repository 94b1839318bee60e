/*
 * Static bullet count and capacity shared by every instance.
 */
using UnityEngine;

[System.Serializable]
public class GunJS : MonoBehaviour
{
    public static int bulletCount;
    public static int bulletCapacity;
}
