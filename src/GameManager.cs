using UnityEngine;

/// <summary>
/// Scene controller for the menu; save data is loaded in Awake so it is ready before any window
/// opens in Start.
/// </summary>
public class GameManager : MonoBehaviour
{
    private void Awake()
    {
        //加载存档
        SaveManager.LoadData();
        //关闭休眠
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }
    // Start is called before the first frame update
    private void Start()
    {
        Singleton<WindowManager>.instance.Initialize();

        Singleton<WindowManager>.instance.Open<MainWnd>().Initialize();
    }

    // Update is called once per frame
    private void Update()
    {
        float dt = Time.deltaTime;
        Singleton<WindowManager>.instance.Update(dt);
        //更新计时器
        Singleton<TimerManager>.instance.Update(dt);
        // GetKey is true on every frame the key is held; the Android back button maps to Escape.
        if (Input.GetKey(KeyCode.Escape))
        {
            Application.Quit();
        }
    }
}
