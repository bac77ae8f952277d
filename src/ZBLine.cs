/*
 * Spawns the level line prefab named by a LineCfg under LineTrs and copies its Cycles and IsRound
 * into LevelPlayer's statics for completion and rotation.
 */
using UnityEngine;

public class ZBLine
{
    protected LineCfg _cfg;

    protected Transform _transform;

    public ZBLine(LineCfg lineCfg)
    {
        Transform LineTrs = GameObject.Find("LineTrs").transform;
        _cfg = lineCfg;
        _transform = Singleton<PoolManager>.instance.Spawn("LevelLines/", _cfg.ModelName).transform;
        _transform.localPosition = Vector3.zero;
        _transform.localScale = Vector3.one;
        _transform.SetParent(LineTrs, false);
        LevelPlayer.RemaingNum = lineCfg.Cycles;
        LevelPlayer.IsRotate = lineCfg.IsRound;
    }
}
