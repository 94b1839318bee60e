/*
 * Logs the tag of whatever object this collider hits when a collision begins.
 */
using UnityEngine;
 [System.Serializable]
 public class MIniTanksBulletCollision : MonoBehaviour {
 public static bool isDrawBloodTexture;
 float alpha;
	public void  OnCollisionEnter ( Collision other   )  {
		print("minitank bullet is hitting:    " +other.gameObject.tag);
	}
}
