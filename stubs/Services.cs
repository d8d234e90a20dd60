// Stand-ins for the device and its services, which do not run here; each logs what is asked:
// SDKManager (the native SDK bridge), FBAgent (Facebook sign-in; starts logged out), ADState
// (ads: none is ever loaded), TapperEventManager (analytics), ShowToast (Android toast).
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.Events;

public class SDKManager : MonoBehaviour
{
    public AndroidJavaClass AndroidCall = new AndroidJavaClass("SDKManager");
    public void CallSDK(int id) { Debug.Log("SDK call " + id); }
    public void CallSDK(MsgInfo info) { Debug.Log("SDK call " + info.ID + " " + JsonConvert.SerializeObject(info.data)); }
}

public class FBAgent
{
    public static readonly FBAgent main = new FBAgent();
    public UnityEvent onLogin = new UnityEvent();
    public UnityEvent onLogout = new UnityEvent();
    bool loggedIn;

    public bool IsLoginIn() { return loggedIn; }
    public void AppRequestWithAppNonUsers() { Debug.Log("Facebook: invite request to friends who don't play"); }
    public void Login()
    {
        loggedIn = true;
        onLogin.Invoke();
    }
    public void Logout()
    {
        loggedIn = false;
        onLogout.Invoke();
    }
}

public static class ADState
{
    public static bool hasVideo(string placement) { return false; }
}

public class TapperEventManager : MonoBehaviour
{
    public void TapperVideoTimes() { Debug.Log("Analytics: video times"); }
}

public static class ShowToast
{
    public static void showToastOnUiThread(string text) { Debug.Log("Toast: " + text); }
}
