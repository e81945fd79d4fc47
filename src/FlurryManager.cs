/*
 * Starts the Flurry analytics agent on Android at launch through the Java bridge, with logging on
 * and the inspector-set flurryID, and keeps this object alive across scene loads.
 */
using UnityEngine;

public class FlurryManager : MonoBehaviour
{
    public string flurryID;
    void Start()
    {
        DontDestroyOnLoad(gameObject);

        AndroidJavaClass unityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject unityActivity = unityClass.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaObject builder = new AndroidJavaObject("com.flurry.android.FlurryAgent$Builder");
        // The builder method returns the builder, so the result is reassigned before build is
        // called.
        builder = builder.Call<AndroidJavaObject>("withLogEnabled", true);
        builder.Call("build", unityActivity, flurryID);
    }

}
