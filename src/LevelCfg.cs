using UnityEngine;

/// <summary>
/// One level row. XML attribute names must match these field names exactly, including case.
/// </summary>
public class LevelCfg
{
    public int ID;
    /// <summary>
    /// 关卡的序号
    /// </summary>
    public int No;
    /// <summary>
    /// 关卡的名字
    /// </summary>
    public string Name;
    /// <summary>
    /// 场景名字
    /// </summary>
    public string Scene;
	public int Award;
    public int unlock;
}
