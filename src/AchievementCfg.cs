using UnityEngine;

/// <summary>
/// One achievement row. The Atype attribute must parse as an AType member through Enum.Parse.
/// </summary>
public class AchievementCfg
{
    public int ID;
    public AType Atype;
    /// <summary>
    /// 成就名字
    /// </summary>
    public string Name;
    /// <summary>
    /// 成就效果
    /// </summary>
    public string Des;
    /// <summary>
    /// Type对应的次数
    /// </summary>
    public int Number;
	/// <summary>
	/// 完成奖励钻石数
	/// </summary>
	public int Award;
	/// <summary>
	/// 解锁状态（0未解锁未领取，1为解锁未领取，2为已领取）
	/// </summary>
	public int unlock;
}
