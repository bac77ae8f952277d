using UnityEngine;

/// <summary>
/// Scene controller for level select; like the other scene controllers it drives both the windows
/// and the timers each frame.
/// </summary>
public class LevelManager : MonoBehaviour
{
    private void Awake()
    {
        //关闭休眠
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }
    // Start is called before the first frame update
    void Start()
    {
        AudioManager.Instance.PlayMainButtonClip();

        Singleton<WindowManager>.instance.Initialize();
        Singleton<WindowManager>.instance.Open<SelectLevelWnd>().Initialize();
    }

    // Update is called once per frame
    void Update()
    {
        float dt = Time.deltaTime;
        Singleton<WindowManager>.instance.Update(dt);
        //更新计时器
        Singleton<TimerManager>.instance.Update(dt);
    }
}
