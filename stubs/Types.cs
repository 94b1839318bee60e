// Stand-ins for Unity's value types, audio, animation, collision and coroutine types: only the members
// that the game's scripts and the console host call.
using System;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static float Distance(Vector3 a, Vector3 b) =>
            MathF.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
    }

    public struct Quaternion
    {
        public static Quaternion identity;
    }

    public static class Mathf
    {
        public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        /// <summary>
        /// Logs the clip instead of playing it, unlike Unity.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale) => Debug.Log("PlayOneShot " + clip);
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class Animation : Behaviour
    {
        string playing;
        public void Play(string clip) => playing = clip;
        /// <summary>
        /// Stays true for the last clip Play got, unlike Unity, where it ends.
        /// </summary>
        public bool IsPlaying(string clip) => playing == clip;
    }

    public class Collision
    {
        public GameObject gameObject;
    }

    public class WaitForSeconds
    {
        public WaitForSeconds(float seconds)
        {
        }
    }
}
