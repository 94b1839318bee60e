using UnityEngine;


[System.Serializable]
public class AdmobIntestritial_JavaScript : MonoBehaviour {

    /// <summary>
    /// Static so showInterstitial can reach the helper without an instance reference.
    /// </summary>
    static AndroidJavaObject jo;

    public string PublisherID = "ca-app-pub-XXXXXXXXXXXXXXXX/NNNNNNNNNN";
    public string TestDeviceID = "YOUR_AD_UNIT_ID";

    public bool ShowInterstitialOnLoad;
    bool created;

     void Awake() {
        if (!created) {
            DontDestroyOnLoad(gameObject);
            created = true;
            initializeInterstitial();
        }
        else
            Destroy(gameObject);
    }

    public void initializeInterstitial() {
       jo = new AndroidJavaObject("admob.admob", PublisherID, TestDeviceID, ShowInterstitialOnLoad);
    }

    /// <summary>
    /// Precondition: initializeInterstitial must have run first, or jo is null.
    /// </summary>
    public static void showInterstitial() {
        jo.Call("showInterstitial");
    }
}
