/*
 * Sets up a battle scene. Awake drops timers left from an earlier scene and keeps the screen
 * awake. Start opens the battle window and creates one ZBLine per born point of the level chosen
 * in SelectLevelWnd. Update then drives the windows and the timers with the frame's delta time.
 */
using System.Collections.Generic;
using UnityEngine;

public class BattleManager : MonoBehaviour
{
    private void Awake()
    { 
        //清除计时器
        Singleton<TimerManager>.instance.Clear();
        //关闭休眠
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }
    // Start is called before the first frame update
    private void Start()
    {
        Singleton<WindowManager>.instance.Initialize();
        Singleton<WindowManager>.instance.Open<BattleWnd>().Initialize();

        int levelID = SelectLevelWnd.selectLevelID;
        Dictionary<int, BornPointCfg> bornCfgs = Singleton<ConfigManager>.instance.GetBornPoints(levelID);

        foreach (BornPointCfg bpCfg in bornCfgs.Values)
        {
            LineCfg lineCfg = Singleton<ConfigManager>.instance.GetLineCfg(bpCfg.LineID);
            Debug.Log(lineCfg.ModelName);
            new ZBLine(lineCfg);
        }
    }

    // Update is called once per frame
    private void Update()
    {
        float dt = Time.deltaTime;
        Singleton<WindowManager>.instance.Update(dt);
        //更新计时器
        Singleton<TimerManager>.instance.Update(dt);
    }
}
