/*
 * Holds the player's progress in static fields and mirrors it to PlayerPrefs. SaveData writes
 * every field and spreads arrays over numbered keys through CreateArray. LoadData reads them back
 * with the same keys through GetArray, so a key renamed in one method must be renamed in the
 * other.
 */
using UnityEngine;

public static class SaveManager
{
    public static int SkinID = 1;
    public static int selectLineID = 1;
    public static int diamondAmmound;
    public static int bestDistance;
    public static int audioEnable = 1;
    public static string rankTime;
    public static int Numberofskins = 1;
    /// <summary>
    /// Index i is stored under key skin{i+1}, so skinUnlock[0] maps to skin1. LoadData rebuilds the
    /// array with exactly 16 entries.
    /// </summary>
    public static int[] skinUnlock = {0,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1};
    public static int Numberofgames;
    public static int NumberofLevels;
    /// <summary>
    /// Saved as level0 to level19 by the two-argument CreateArray and read back with
    /// GetArray("level", 20).
    /// </summary>
    public static int[] levelUnlock = {0,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,0,1,1,1 };
    /// <summary>
    /// Claim flags per achievement band, 0 for unclaimed and 1 for claimed; the achievement window
    /// uses slots 1 to 5. Skin and game flags are saved under AchSkinNumber and AchGameNumber keys.
    /// </summary>
    public static int[] AchHighNumber = new int[6];
    public static int[] AchSkinNumber = new int[6];
    public static int[] AchGamesNumber = new int[6];
    public static void LoadData()
    {
        // No diamond key means nothing was saved yet. The initializer values are written as the
        // first save and stay in memory.
        if (!PlayerPrefs.HasKey("Diamond ammound"))
        {
            SaveData();
            return;
        }
        diamondAmmound = PlayerPrefs.GetInt("Diamond ammound");
        bestDistance = PlayerPrefs.GetInt("Best Distance");
        audioEnable = PlayerPrefs.GetInt("AudioEnabled");
        SkinID = PlayerPrefs.GetInt("Skin ID");
        rankTime = PlayerPrefs.GetString("RankTime");
        selectLineID = PlayerPrefs.GetInt("SelectLineId");
        Numberofgames = PlayerPrefs.GetInt("Numberofgames");
        Numberofskins = PlayerPrefs.GetInt("Numberofskins");
        NumberofLevels = PlayerPrefs.GetInt("NumberofLevels");
        skinUnlock = new int[] { PlayerPrefs.GetInt("skin1"), PlayerPrefs.GetInt("skin2"),
            PlayerPrefs.GetInt("skin3"),PlayerPrefs.GetInt("skin4"), PlayerPrefs.GetInt("skin5"),
            PlayerPrefs.GetInt("skin6"),PlayerPrefs.GetInt("skin7"), PlayerPrefs.GetInt("skin8"),
            PlayerPrefs.GetInt("skin9"),PlayerPrefs.GetInt("skin10"), PlayerPrefs.GetInt("skin11"),
            PlayerPrefs.GetInt("skin12"),PlayerPrefs.GetInt("skin13"), PlayerPrefs.GetInt("skin14"),
            PlayerPrefs.GetInt("skin15"),PlayerPrefs.GetInt("skin16"), };
        levelUnlock = GetArray("level",20);
        AchHighNumber = GetArray("AchHighNumber", 6);
        AchSkinNumber = GetArray("AchSkinNumber", 6);
        AchGamesNumber = GetArray("AchGameNumber", 6);
    }

    public static void SaveData()
    {
        PlayerPrefs.SetInt("Diamond ammound", diamondAmmound);
        PlayerPrefs.SetString("RankTime", rankTime);
        // The stored Best Distance only grows: with 300 stored and a field of 250, 300 stays, and
        // the field itself is not changed.
        if (PlayerPrefs.GetInt("Best Distance") < bestDistance)
        {
            PlayerPrefs.SetInt("Best Distance", bestDistance);
            PlayerPrefs.SetString("RankTime", rankTime);
        }
        PlayerPrefs.SetInt("Skin ID", SkinID);
        PlayerPrefs.SetInt("AudioEnabled", audioEnable);
        PlayerPrefs.SetInt("Numberofgames", Numberofgames);
        PlayerPrefs.SetInt("Numberofskins", Numberofskins);
        PlayerPrefs.SetInt("NumberofLevels", NumberofLevels);
        PlayerPrefs.SetInt("SelectLineId", selectLineID);
        PlayerPrefs.SetInt("skin1", skinUnlock[0]);
        PlayerPrefs.SetInt("skin2", skinUnlock[1]);
        PlayerPrefs.SetInt("skin3",skinUnlock[2]);
        PlayerPrefs.SetInt("skin4",skinUnlock[3]);
        PlayerPrefs.SetInt("skin5",skinUnlock[4]);
        PlayerPrefs.SetInt("skin6",skinUnlock[5]);
        PlayerPrefs.SetInt("skin7",skinUnlock[6]);
        PlayerPrefs.SetInt("skin8",skinUnlock[7]);
        PlayerPrefs.SetInt("skin9",skinUnlock[8]);
        PlayerPrefs.SetInt("skin10",skinUnlock[9]);
        PlayerPrefs.SetInt("skin11",skinUnlock[10]);
        PlayerPrefs.SetInt("skin12",skinUnlock[11]);
        PlayerPrefs.SetInt("skin13",skinUnlock[12]);
        PlayerPrefs.SetInt("skin14",skinUnlock[13]);
        PlayerPrefs.SetInt("skin15",skinUnlock[14]);
        PlayerPrefs.SetInt("skin16",skinUnlock[15]);
        CreateArray("level", 20);
        CreateArray("AchHighNumber", AchHighNumber, 6);
        CreateArray("AchSkinNumber", AchSkinNumber, 6);
        CreateArray("AchGameNumber", AchGamesNumber, 6);
        PlayerPrefs.Save();
    }
    //把数组的值储存到Playerprefs
    public static void CreateArray(string name, int length)
    {
        // The two-argument form always saves levelUnlock.
        CreateArray(name, levelUnlock, length);
    }
    static void CreateArray(string name, int[] values, int length)
    {
        // Writes min(length, values.Length) keys, so a shorter array saves fewer keys instead of
        // throwing.
        for (int i = 0; i < length && i < values.Length; i++)
        {
            PlayerPrefs.SetInt(name + i, values[i]);
        }
    }
    /// <summary>
    /// Keys never written read back as 0 through PlayerPrefs.GetInt, so the result always has
    /// length entries.
    /// </summary>
    public static int [] GetArray(string name, int length)
    {
        int [] values = new int[length];
        for(int i = 0; i < values.Length; i++)
        {
            values[i] = PlayerPrefs.GetInt(name+i);
        }
        return values;
    }
}
