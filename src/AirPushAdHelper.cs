/*
 * Wraps a Java helper object on Android so Unity code can configure and show ads through plain C#
 * calls. Every public method forwards to a private one that calls a named Java method on a single
 * shared object, created on first use from the current Unity activity. SetConfig pushes all five
 * settings in one go and turns its flags into the strings the Java side receives.
 */
using UnityEngine;

public class AirPushAdHelper
{
    AndroidJavaObject javaObj;
    public void SetConfig(string appId, string apiKey, string placementId, bool sdkStatus, bool caching)
    {
        SetAppId(appId);
        SetApiKey(apiKey);
        SetPlacementId(placementId);
        // The flags become strings: true sends EnableSDK and false sends DisableSDK, and caching
        // below sends Yes or No.
        if (sdkStatus == true)
        {
            SetSDKStatus("EnableSDK");
        }
        else
        {
            SetSDKStatus("DisableSDK");
        }
        if (caching == true)
        {
            SetCaching("Yes");
        }
        else
        {
            SetCaching("No");
        }
    }
    public void SetAppId(string appId)
    {
        setAppId(appId);
    }
    public void SetApiKey(string apiKey)
    {
        setApiKey(apiKey);
    }
    public void SetSDKStatus(string sdkStatus)
    {
        setSDKStatus(sdkStatus);
    }
    public void SetPlacementId(string pid)
    {
        setPlacementId(pid);
    }
    public void SetCaching(string caching)
    {
        setCaching(caching);
    }
    public void Start360Ad()
    {
        start360Ad();
    }
    public void Remove360Ad()
    {
        stop360Ad();
    }
    public void Inline360Ad()
    {
        inline360Ad();
    }
    public void SmartWallAd()
    {
        smartWallAd();
    }
    public void ShowCachedAd()
    {
        showCachedAd();
    }
    /// <summary>
    /// Builds the Java helper once and caches it in javaObj, so every later call reuses the same
    /// object bound to the activity that was current at first use.
    /// </summary>
    AndroidJavaObject GetJavaObject()
    {
        if (javaObj == null)
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
            javaObj = new AndroidJavaObject("com.airpush.unity.UnityHelper", new object[] { currentActivity });
        }
        return javaObj;
    }
    void setAppId(string appid)
    {
        GetJavaObject().Call("setAppId", new object[] { appid });
    }
    void setApiKey(string apiKey)
    {
        GetJavaObject().Call("setApiKey", new object[] { apiKey });
    }

    void setCaching(string caching)
    {
        GetJavaObject().Call("setCaching", new object[] { caching });
    }

    void setSDKStatus(string sdkStatus)
    {
        GetJavaObject().Call("setSDKStatus", new object[] { sdkStatus });
    }

    void setPlacementId(string pid)
    {
        GetJavaObject().Call("setPlacementId", new object[] { pid });
    }

    void start360Ad()
    {
        GetJavaObject().Call("start360Ad");
    }

    void stop360Ad()
    {
        GetJavaObject().Call("stop360Ad");
    }

    void inline360Ad()
    {
        // The Java method name differs from the C# one here and in the two calls below, so
        // renaming either side breaks the link.
        GetJavaObject().Call("InlineAd");
    }
    void smartWallAd()
    {
        GetJavaObject().Call("airSmartWallAd");
    }
    void showCachedAd()
    {
        GetJavaObject().Call("airShowCachedAd");
    }
}
