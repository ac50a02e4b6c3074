using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

/// <summary>Runs the host as a child process with a list of commands and reads what it prints.</summary>
class Host
{
    /// <summary>A fresh GAME_DATA folder, kept for the starts of one test.</summary>
    public readonly string Data = Path.Combine(Path.GetTempPath(), "game-host-" + Guid.NewGuid().ToString("N"));

    public string Run(params string[] commands)
    {
        var psi = new ProcessStartInfo("dotnet", "\"" + Path.Combine(AppContext.BaseDirectory, "Player.dll") + "\"")
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            UseShellExecute = false,
        };
        psi.Environment["GAME_DATA"] = Data;
        psi.Environment["GAME_SEED"] = "1";
        using var process = Process.Start(psi);
        process.StandardInput.Write(string.Join("\n", commands) + "\nquit\n");
        process.StandardInput.Close();
        string output = process.StandardOutput.ReadToEnd();
        process.WaitForExit();
        return output;
    }

    /// <summary>What each `show` printed, in order.</summary>
    public static List<string> Shows(string output)
    {
        var shows = new List<string>();
        string current = null;
        foreach (var line in output.Split('\n'))
        {
            bool part = line.StartsWith("[") || line.StartsWith("  ");
            if (part && current == null) current = "";
            if (part) current += line + "\n";
            else if (current != null) { shows.Add(current); current = null; }
        }
        if (current != null) shows.Add(current);
        return shows;
    }

    /// <summary>The text of a label or the name of a sprite in a page's lines.</summary>
    public static string Value(string page, string path)
    {
        string line = page.Split('\n').First(l => l.StartsWith("  " + path + " "));
        return line.Substring(path.Length + 3).Split(' ')[0].Trim('"');
    }

    public static int Number(string page, string path)
    {
        return int.Parse(Value(page, path));
    }

    /// <summary>The lines of one page in a `show`.</summary>
    public static string Page(string show, string page)
    {
        var lines = show.Split('\n');
        int start = Array.IndexOf(lines, "[" + page + "]");
        if (start < 0) return null;
        return string.Join("\n", lines.Skip(start + 1).TakeWhile(l => l.StartsWith("  ")));
    }

    public static IEnumerable<string> Repeat(string command, int times)
    {
        return Enumerable.Repeat(command, times);
    }
}
