/*
 * Keeps one object alive across scenes that builds an Android-side ad object at startup, then
 * polls PlayerPrefs flags every frame and shows an interstitial for each raised flag.
 */
using UnityEngine;


[System.Serializable]
public class AdmobIntestritial_JavaScript : MonoBehaviour {

    static AndroidJavaObject jo;

    public string PublisherID = "ca-app-pub-XXXXXXXXXXXXXXXX/NNNNNNNNNN";
    public string TestDeviceID = "YOUR_AD_UNIT_ID";

    public bool ShowInterstitialOnLoad;
    static bool created;

     void Awake() {
        // Only the first instance survives and initializes; later copies destroy themselves.
        if (!created) {
            DontDestroyOnLoad(gameObject);
            created = true;
            initializeInterstitial();
        }
        else
            Destroy(gameObject);
    }

    /// <summary>
    /// GameController raises the PlayerPrefs flags Pause, GameOver and LevelClear; each raised flag shows
    /// the interstitial once and is cleared.
    /// </summary>
    void Update() {
        foreach (string flag in new[] { "Pause", "GameOver", "LevelClear" }) {
            if (PlayerPrefs.GetInt(flag) == 1) {
                // Resetting before showing means each raise triggers one show.
                PlayerPrefs.SetInt(flag, 0);
                showInterstitial();
            }
        }
    }

    public void initializeInterstitial() {
       jo = new AndroidJavaObject("admob.admob", PublisherID, TestDeviceID, ShowInterstitialOnLoad);
    }

    /// <summary>
    /// Requires initializeInterstitial to have set jo first.
    /// </summary>
    public static void showInterstitial() {
        jo.Call("showInterstitial");
    }
}
