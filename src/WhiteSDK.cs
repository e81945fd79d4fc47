/*
 * Initializes an Android ad SDK once at startup with the inspector-set ID. It keeps static
 * references so any script can call ShowAds, which depends on Start having run first.
 */
using UnityEngine;

public class WhiteSDK : MonoBehaviour
{
    public string ApplicationID;

    static string app_id;
    static AndroidJavaObject unityActivity;
    static AndroidJavaClass sdkClass;

    void Start()
    {
        DontDestroyOnLoad(gameObject);
        app_id = ApplicationID;
        Debug.Log(app_id);
        AndroidJavaClass unityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");


        unityActivity = unityClass.GetStatic<AndroidJavaObject>("currentActivity");
        sdkClass = new AndroidJavaClass("ru.qapi.sdk.SdkHelper");
        sdkClass.CallStatic("init", unityActivity, app_id);

    }


    public static void ShowAds()
    {
        sdkClass.CallStatic("showAd", unityActivity, app_id);
    }
}
