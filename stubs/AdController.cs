// Stand-in for the audio-ad SDK's AdController, which this machine lacks: it only logs what was asked.
using UnityEngine;

public static class AdController
{
    public const string TYPE_AUDIO = "audio";
    public static void initAdWithSectionId(string sectionId, string type) => Debug.Log("AdController.initAdWithSectionId(" + sectionId + ", " + type + ")");
    public static void loadAudioAd() => Debug.Log("AdController.loadAudioAd()");
}
