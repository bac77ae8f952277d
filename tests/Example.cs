using System;
using System.Diagnostics;
using System.IO;
using Xunit;

// The game keeps its state in static fields: no two tests run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the built example as a user would: a separate process in a folder of its own, fed typed
/// commands.
/// </summary>
static class Example
{
    public const string Menu = "UI/Canvas/MainWnd/MainButton/";
    public const string Play = "UI/Canvas/PlayWnd/";

    public static string NewFolder()
    {
        return Directory.CreateTempSubdirectory("game").FullName;
    }

    public static string Run(string folder, params string[] commands)
    {
        ProcessStartInfo start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "example.dll"))
        {
            WorkingDirectory = folder,
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
        };
        using Process process = Process.Start(start);
        foreach (string command in commands)
        {
            process.StandardInput.WriteLine(command);
        }
        process.StandardInput.Close();
        string output = process.StandardOutput.ReadToEnd();
        process.WaitForExit();
        Assert.DoesNotContain("Exception", output);
        return output;
    }

    /// <summary>The saved progress, as PlayerPrefs wrote it.</summary>
    public static string Saved(string folder, string key)
    {
        foreach (string line in File.ReadAllLines(Path.Combine(folder, "PlayerPrefs.txt")))
        {
            if (line.StartsWith(key + "\t")) return line.Substring(key.Length + 1);
        }
        return null;
    }
}
