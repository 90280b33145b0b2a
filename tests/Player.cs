/*
 * Runs the game and its server stub as separate `dotnet` processes and drives the game through
 * typed text commands on its standard input. The server starts lazily, once per test process, on a
 * free loopback port. Each `Player` gets its own save folder and a fresh copy of the resources
 * folder. All output from both streams is gathered into one locked buffer, and waiters are woken
 * on each new line. `Do` writes commands followed by `screen` and blocks until the `== end ==`
 * marker appears in output written after its call began.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;

// Starts the game's server stand-in once, and the player as the README starts it, and talks to the player
// line by line through its typed commands.
public sealed class Player : IDisposable
{
    public static readonly string Root = FindRoot();
    /// <summary>
    /// This is the name of the folder above the test binaries' output folder, so the apps are run
    /// from the same build configuration folder as the tests.
    /// </summary>
    static readonly string Configuration = new DirectoryInfo(AppContext.BaseDirectory).Parent.Name;
    static readonly Lazy<string> server = new Lazy<string>(StartServer);
    public static string ServerUrl => server.Value;
    public static string Reports = Path.Combine(NewDir(), "reports.txt");

    readonly Process process;
    readonly StringBuilder output = new StringBuilder();
    public string Data { get; }
    public string DataPath { get; }

    /// <summary>
    /// Passing an earlier `Data` restarts the game on that save. Each `env` entry is split at its
    /// first '=', so a value may itself contain '=' or a URL. Entries are applied after the
    /// defaults, so they can override them.
    /// </summary>
    public Player(string data = null, params string[] env)
    {
        Data = data ?? NewDir();
        DataPath = NewDir();
        // `DataPath` is always a fresh copy, so actions that write into Resources never touch the
        // source tree.
        CopyDir(Path.Combine(Root, "src", "Resources"), Path.Combine(DataPath, "Resources"));
        var psi = Start("example", "Example.dll");
        psi.Environment["UNITY_PERSISTENT_DATA_PATH"] = Data;
        psi.Environment["UNITY_DATA_PATH"] = DataPath;
        psi.Environment["GAME_SERVER_URL"] = ServerUrl;
        foreach (var pair in env) psi.Environment[pair.Split('=')[0]] = pair.Substring(pair.IndexOf('=') + 1);
        process = Launch(psi, output);
    }

    /// <summary>
    /// Output handlers append from other threads, so reads take the same lock.
    /// </summary>
    public string Output { get { lock (output) return output.ToString(); } }

    /// <summary>Sends the commands, then `screen`, and returns everything printed since, screen last.</summary>
    public string Do(params string[] commands)
    {
        int mark;
        // The mark limits the search and the result to output printed after this call, so an older
        // `== end ==` is never matched.
        lock (output) mark = output.Length;
        foreach (string command in commands.Append("screen")) process.StandardInput.WriteLine(command);
        process.StandardInput.Flush();
        lock (output)
            while (output.ToString().IndexOf("== end ==", mark, StringComparison.Ordinal) < 0)
                if (!Monitor.Wait(output, 120000)) throw new TimeoutException(output.ToString());
        lock (output) return output.ToString().Substring(mark);
    }

    /// <summary>The game as the player last saved it: PlayerPrefs key "Game", Base64 of UTF-8 JSON.</summary>
    public JObject Save()
    {
        // `First` in `Level` throws if no saved level matches `currentLevel`.
        var prefs = JObject.Parse(File.ReadAllText(Path.Combine(Data, "PlayerPrefs.json")));
        return JObject.Parse(Encoding.UTF8.GetString(Convert.FromBase64String((string)prefs["Game"])));
    }

    public JObject Level()
    {
        JObject save = Save();
        int current = (int)save["userData"]["currentLevel"];
        return (JObject)save["levels"].First(l => (int)l["level"] == current);
    }

    public int Coins => (int)Save()["userData"]["gameСurrency"];

    /// <summary>Taps the keys that spell the current level's answer (or the given letters) into the empty cells.</summary>
    public string Type(string letters = null)
    {
        JObject level = Level();
        // By default this takes the answer letter at the index of each empty word cell,
        // uppercased; for answer "CAT" with cell 0 already filled, it yields "AT".
        letters = letters ?? string.Concat(level["wordCells"].Where(c => (string)c["letter"] == "")
            .Select(c => char.ToUpper(((string)level["currectAnswer"])[(int)c["index"]])));
        var keys = level["keybordCells"].Where(k => !(bool)k["isSelected"]).ToList();
        var clicks = new List<string>();
        foreach (char letter in letters)
        {
            var key = keys.First(k => (string)k["letter"] == letter.ToString());
            // Removing the used key lets repeated letters, like the two O's in "BOOK", take
            // different keys. `First` throws when no unselected key is left for a letter.
            keys.Remove(key);
            clicks.Add("click MissionPanel/Keyboard/" + (int)key["index"]);
        }
        return Do(clicks.ToArray());
    }

    public string Quit()
    {
        // Closing input ends the command stream. The game gets two minutes before its process tree
        // is killed.
        process.StandardInput.Close();
        if (!process.WaitForExit(120000)) process.Kill(true);
        // The parameterless wait also waits for the redirected streams to reach end of file, so
        // `Output` holds every line.
        process.WaitForExit();
        return Output;
    }

    public void Dispose()
    {
        if (!process.HasExited) Quit();
    }

    public static string NewDir()
    {
        // A new GUID folder per call keeps saves and reports from different players and runs
        // apart.
        string dir = Path.Combine(Path.GetTempPath(), "picture-words-tests", Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        return dir;
    }

    static string StartServer()
    {
        // Binding port 0 lets the OS choose a free port. The listener is stopped again so the
        // server process can bind that port.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        var psi = Start(Path.Combine("stubs", "GameServer"), "GameServer.dll", port.ToString());
        psi.Environment["GAME_SERVER_REPORTS"] = Reports;
        var log = new StringBuilder();
        Process p = Launch(psi, log);
        // The server is killed when the test process exits. An exception from `Kill`, for example
        // when it has already exited, is ignored.
        AppDomain.CurrentDomain.ProcessExit += (s, e) => { try { p.Kill(true); } catch (Exception) { } };
        lock (log)
            while (!log.ToString().Contains("listening"))
                if (!Monitor.Wait(log, 60000)) throw new TimeoutException(log.ToString());
        return "http://127.0.0.1:" + port;
    }

    static ProcessStartInfo Start(string project, string dll, string args = "")
    {
        return new ProcessStartInfo("dotnet", "\"" + Path.Combine(Root, project, "bin", Configuration, "net10.0", dll) + "\" " + args)
        { RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true, UseShellExecute = false };
    }

    static Process Launch(ProcessStartInfo psi, StringBuilder log)
    {
        DataReceivedEventHandler append = (s, e) =>
        {
            // Null data marks the end of a stream and is skipped.
            if (e.Data == null) return;
            lock (log) { log.AppendLine(e.Data); Monitor.PulseAll(log); }
        };
        Process p = Process.Start(psi);
        // Both streams feed the same buffer, so errors appear in order with the screens.
        p.OutputDataReceived += append;
        p.ErrorDataReceived += append;
        p.BeginOutputReadLine();
        p.BeginErrorReadLine();
        return p;
    }

    static void CopyDir(string from, string to)
    {
        // `File.Copy` without overwrite throws on an existing target; the fresh `DataPath` has
        // none.
        foreach (string file in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
        {
            string target = Path.Combine(to, Path.GetRelativePath(from, file));
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            File.Copy(file, target);
        }
    }

    static string FindRoot()
    {
        var dir = new DirectoryInfo(AppContext.BaseDirectory);
        while (!Directory.Exists(Path.Combine(dir.FullName, "src", "Resources"))) dir = dir.Parent;
        return dir.FullName;
    }
}
