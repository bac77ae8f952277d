/*
 * Row naming a level line prefab, its pass count and its rotation flag.
 */
using UnityEngine;

public class LineCfg
{
    public int ID;
    public string ModelName;
    public int Cycles;
    public int IsRound;
}
