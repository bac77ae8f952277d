using UnityEngine;


/// <summary>
/// None is zero, so an unset field defaults to no round kind.
/// </summary>
public enum AType
{
	None = 0,
	/// <summary>
	/// 计分
	/// </summary>
	Score =1,
	/// <summary>
	/// 准达
	/// </summary>
	Circle=2,
	/// <summary>
	/// 计时
	/// </summary>
	Time=3,

}
