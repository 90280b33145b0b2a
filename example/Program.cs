// The player, Unity's part at run time: loads scene 0, runs frames in real time and delivers typed input.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Globalization;
using System.Reflection;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;

static class Program
{
    const string ConfigHost = "http://api.example";

    static void Main()
    {
        string server = Environment.GetEnvironmentVariable("GAME_SERVER_URL");
        foreach (FieldInfo f in typeof(Config).GetFields(BindingFlags.Public | BindingFlags.Static))
        {
            // When GAME_SERVER_URL is set, every public static string field of Config that begins
            // with ConfigHost gets that prefix swapped for the server value. A trailing slash on
            // the server value is dropped first, so the rest of the url, which begins right after
            // ConfigHost, does not get a doubled slash.
            if (server != null && f.GetValue(null) is string url && url.StartsWith(ConfigHost))
                f.SetValue(null, server.TrimEnd('/') + url.Substring(ConfigHost.Length));
            // CONFIG_ followed by the exact field name overrides that field. This runs after the
            // server swap, so an explicit value for the same field wins.
            string value = Environment.GetEnvironmentVariable("CONFIG_" + f.Name);
            if (value != null)
                f.SetValue(null, f.FieldType == typeof(int) ? (object)int.Parse(value) : value);
        }

        // The builder is registered under index 0 before LoadScene asks for that same index.
        Host.RegisterScene(0, Scene.Build);
        SceneManager.LoadScene(0);

        var lines = new BlockingCollection<string>();
        // Console.ReadLine blocks, so stdin is read on its own thread and each line is queued for
        // the frame loop.
        new Thread(() =>
        {
            string line;
            while ((line = Console.ReadLine()) != null) lines.Add(line);
            // At end of input, CompleteAdding lets IsCompleted turn true once the queue is
            // drained, which ends the loop.
            lines.CompleteAdding();
        }) { IsBackground = true }.Start();

        // One command per frame; with none queued, frames run at about 30 per second.
        var clock = Stopwatch.StartNew();
        double last = 0;
        while (!Host.QuitRequested)
        {
            // Milliseconds left of a 33 ms frame since the last step. For example, 10 ms already
            // gone gives a wait of up to 23 ms, and 40 ms gone clamps to 0, so TryTake returns at
            // once.
            int idle = (int)Math.Max(0, 33 - (clock.Elapsed.TotalSeconds - last) * 1000);
            if (lines.TryTake(out string command, idle))
            {
                // Run returns false only for quit.
                if (!Run(command)) break;
                // A wait has already stepped the game through its own time, so the clock restarts
                // here and the real time the wait took is not stepped again.
                if (command.TrimStart().StartsWith("wait")) last = clock.Elapsed.TotalSeconds;
            }
            else if (lines.IsCompleted) break;

            double now = clock.Elapsed.TotalSeconds;
            // As Unity's maximum delta time, a long stall counts as a third of a second.
            Host.Step((float)Math.Min(now - last, 1 / 3.0));
            last = now;
        }
    }

    static bool Run(string line)
    {
        // The first word is the command. Everything after the first space, trimmed, is its
        // argument text.
        string[] words = line.Trim().Split(' ', 2);
        string rest = words.Length > 1 ? words[1].Trim() : string.Empty;
        try
        {
            switch (words[0])
            {
                // A blank line does nothing, but the loop still runs a frame for it.
                case "": break;
                case "click": Host.Click(Unquote(rest)); break;
                // The key name is matched to a KeyCode member ignoring case. An unknown name
                // throws and is reported by the catch below.
                case "key": Host.SendKey((KeyCode)Enum.Parse(typeof(KeyCode), rest, true)); break;
                case "type":
                    {
                        string path = Path(ref rest);
                        Host.Type(path, rest);
                        break;
                    }
                case "send":
                    {
                        string path = Path(ref rest);
                        string[] method = rest.Split(' ', 2);
                        Host.SendMessage(path, method[0], method.Length > 1 ? method[1] : null);
                        break;
                    }
                case "wait":
                    // The invariant culture makes "0.5" parse the same in every locale. Time runs
                    // in 0.1 s steps rounded up, so 0.25 gives steps at 0.25, 0.15 and 0.05, which
                    // is 0.3 s in all. The 1e-6 bound stops a leftover rounding remainder from
                    // adding one more step.
                    for (double t = double.Parse(rest, CultureInfo.InvariantCulture); t > 1e-6; t -= 0.1)
                        Host.Step(0.1f);
                    break;
                // Trailing line breaks are trimmed so WriteLine adds exactly one.
                case "screen": Console.WriteLine(Host.PrintScreen().TrimEnd('\n', '\r')); break;
                case "quit": return false;
                default: Console.WriteLine("[Error] unknown command: " + line); break;
            }
        }
        catch (Exception e)
        {
            // Any failure in a command is printed as an error line, and Run still returns true, so
            // the session goes on.
            Console.WriteLine("[Error] " + line + ": " + e.Message);
        }
        return true;
    }

    static string Unquote(string s)
    {
        // Quotes are stripped only when the string both starts and ends with one. A lone quote
        // character stays as it is.
        return s.Length > 1 && s[0] == '"' && s[s.Length - 1] == '"' ? s.Substring(1, s.Length - 2) : s;
    }

    // Takes the first argument, a path; one holding spaces is written in double quotes.
    static string Path(ref string rest)
    {
        // For a quoted path, end falls just past the closing quote; for example, "A B" x gives end
        // 5, path A B and rest x. Without a closing quote IndexOf gives -1, so end is 0.
        int end = rest.StartsWith("\"") ? rest.IndexOf('"', 1) + 1 : rest.IndexOf(' ');
        // A missing closing quote, a path with no space after it, or empty text all make the path
        // run to the end of the text.
        if (end <= 0) end = rest.Length;
        string path = Unquote(rest.Substring(0, end));
        rest = rest.Substring(end).Trim();
        return path;
    }
}
