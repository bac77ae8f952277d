/*
 * Checks the XML config tables in two ways: the full set is loaded into the shared ConfigManager
 * through a ConfigParser, and single tables are written on the fly and read with
 * ConfigParser.Loading to pin down repeated IDs and values that fail to parse.
 */
using System;
using System.IO;
using Xunit;

public class ConfigTests
{
    [Fact]
    public void TablesLoadThroughTheConfigParser()
    {
        ConfigManager config = Singleton<ConfigManager>.instance;
        config.Initialize(new ConfigParser());

        Assert.Equal(new[] { 1001, 1002, 1003 }, config._levelCfgs.Keys);
        Assert.All(config._levelCfgs.Values, level => Assert.Equal("LevelBattle", level.Scene));
        Assert.Equal(40, config._levelCfgs[1002].Award);
        Assert.Equal(15, config.achievementCfgs.Count);
        Assert.Equal(AType.Circle, config.achievementCfgs[2003].Atype);
        BornPointCfg born = Assert.Single(config.GetBornPoints(1002).Values);
        LineCfg line = config.GetLineCfg(born.LineID);
        Assert.Equal("Level2", line.ModelName);
        Assert.Equal(3, line.Cycles);
        Assert.Equal(1, line.IsRound);
    }

    /// <summary>
    /// Wraps the nodes in a Nodes element and overwrites name.xml in the Resources/Config folder
    /// beside the test binaries, then returns the name for Loading to read back.
    /// </summary>
    static string Table(string name, string nodes)
    {
        File.WriteAllText(Path.Combine(AppContext.BaseDirectory, "Resources", "Config", name + ".xml"), "<Nodes>" + nodes + "</Nodes>");
        return name;
    }

    [Fact]
    public void TheFirstOfARepeatedIdIsKept()
    {
        string table = Table("RepeatedCfg", "<Node ID=\"7\" Name=\"first\"/><Node ID=\"7\" Name=\"second\"/><Node ID=\"8\"/>");

        var rows = new ConfigParser().Loading<LevelCfg>(table);

        Assert.Equal(2, rows.Count);
        Assert.Equal("first", rows[7].Name);
        // Node 8 has no Name attribute, so its Name stays null rather than empty.
        Assert.Null(rows[8].Name);
    }

    [Fact]
    public void AValueThatDoesNotParseAbortsTheLoad()
    {
        string table = Table("BadCfg", "<Node ID=\"1\" Cycles=\"2\"/><Node ID=\"2\" Cycles=\"two\"/>");

        // The valid first row does not rescue the load: the whole call throws.
        Assert.Throws<FormatException>(() => new ConfigParser().Loading<LineCfg>(table));
    }
}
