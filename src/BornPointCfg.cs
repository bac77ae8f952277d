/*
 * Data row tying an ID to a level ID and a line ID.
 */
using UnityEngine;

public class BornPointCfg
{
	public int ID;
	public int LevelID;
	public int LineID;
}
