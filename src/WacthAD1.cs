/*
 * Keeps a static reference to the started instance, survives scene loads, and calls a static Java
 * method WacthAD on the current Android activity.
 */
using UnityEngine;

public class WacthAD1 : MonoBehaviour
{
    public static WacthAD1 instance;

    // Use this for initialization
    void Start()
    {
        instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public void WacthAD()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.CallStatic("WacthAD");
    }
}
