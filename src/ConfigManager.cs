using System.Collections.Generic;

/// <summary>
/// Holds the game's tables, loaded from Resources/Config through the parser it is given; a new
/// Initialize loads them again.
/// </summary>
public class ConfigManager : Singleton<ConfigManager>
{
    public Dictionary<int, LevelCfg> _levelCfgs;
    public Dictionary<int, AchievementCfg> achievementCfgs;
    Dictionary<int, BornPointCfg> _bornPointCfgs;
    Dictionary<int, LineCfg> _lineCfgs;

    public void Initialize(IConfigParser parser)
    {
        _levelCfgs = parser.Loading<LevelCfg>("LevelCfg");
        achievementCfgs = parser.Loading<AchievementCfg>("AchievementCfg");
        _bornPointCfgs = parser.Loading<BornPointCfg>("BornPointCfg");
        _lineCfgs = parser.Loading<LineCfg>("LineCfg");
    }

    /// <summary>
    /// The born points of one level, keyed by their ID.
    /// </summary>
    public Dictionary<int, BornPointCfg> GetBornPoints(int levelID)
    {
        Dictionary<int, BornPointCfg> points = new Dictionary<int, BornPointCfg>();
        foreach (BornPointCfg cfg in _bornPointCfgs.Values)
        {
            if (cfg.LevelID == levelID)
            {
                points.Add(cfg.ID, cfg);
            }
        }
        return points;
    }

    public LineCfg GetLineCfg(int id)
    {
        return _lineCfgs[id];
    }
}
