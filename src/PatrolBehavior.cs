/*
 * An empty script whose enabled flag is read as patrol mode.
 */
using UnityEngine;

[System.Serializable]
public class PatrolBehavior : MonoBehaviour
{
}
