// Stand-in for the game's web server: the API behind Config's URLs and the pictures it names.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Web;

static class Program
{
    // Params' countStartLevels in the game's scene: server levels are numbered after the starting levels.
    const int CountStartLevels = 5;
    static readonly string Data = Path.Combine(AppContext.BaseDirectory, "data");
    static readonly JsonSerializerOptions JsonOut = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

    static void Main(string[] args)
    {
        int port = args.Length > 0 ? int.Parse(args[0]) : 5123;
        HttpListener listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        listener.Start();
        Console.WriteLine("listening on http://127.0.0.1:" + port + "/");
        while (true)
        {
            HttpListenerContext context = listener.GetContext();
            HttpListenerRequest request = context.Request;
            HttpListenerResponse response = context.Response;
            try
            {
                Serve(request, response);
                Console.WriteLine(request.HttpMethod + " " + request.Url.PathAndQuery + " " + response.StatusCode);
                response.Close();
            }
            catch (Exception e)
            {
                Console.WriteLine(request.HttpMethod + " " + request.Url.PathAndQuery + " failed: " + e.Message);
                response.Abort();
            }
        }
    }

    static void Serve(HttpListenerRequest request, HttpListenerResponse response)
    {
        string body = new StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd();
        var form = HttpUtility.ParseQueryString(body);
        string host = "http://" + request.Url.Authority;
        string path = request.Url.AbsolutePath;

        switch (request.HttpMethod + " " + path)
        {
            case "POST /android/get-lvl-content":
                string[] ids = form.GetValues("IDs[]") ?? new string[0];
                int.TryParse(request.QueryString["lastLevel"], out int lastLevel);
                int number = Math.Max(lastLevel, CountStartLevels);
                JsonObject levels = List("levels.json", "Levels", host + "/images/");
                JsonArray pool = levels["Levels"].AsArray();
                foreach (JsonNode level in pool.ToList())
                {
                    if (ids.Contains(level["id"].ToString())) pool.Remove(level);
                    else level["level"] = ++number;
                }
                Reply(response, "application/json", levels.ToJsonString(JsonOut));
                return;
            case "POST /android/get-start-levels":
                Reply(response, "application/json", List("start-levels.json", "Levels", host + "/images/").ToJsonString(JsonOut));
                return;
            case "POST /android/get-cross-promotion":
                Reply(response, "application/json", List("cross-promotion.json", "CrossPromos", host + "/promo/").ToJsonString(JsonOut));
                return;
            case "POST /android/time":
                string now = Environment.GetEnvironmentVariable("GAME_SERVER_NOW");
                Reply(response, "text/plain", string.IsNullOrEmpty(now) ? DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) : now);
                return;
            case "POST /android/save-report":
                string line = "report level=" + form["level"] + " app_id=" + form["app_id"] + " message=" + (form["message"] ?? "").Replace("\r", "").Replace("\n", "\\n");
                Console.WriteLine(line);
                string reports = Environment.GetEnvironmentVariable("GAME_SERVER_REPORTS");
                File.AppendAllText(string.IsNullOrEmpty(reports) ? Path.Combine(Data, "reports.txt") : reports,
                    DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + " " + line + "\n");
                Reply(response, "text/plain", "OK");
                return;
        }

        string folder = path.StartsWith("/images/") ? "images" : path.StartsWith("/promo/") ? "promo" : null;
        string file = folder == null ? null : Path.Combine(Data, folder, Path.GetFileName(path));
        if (request.HttpMethod == "GET" && file != null && file.EndsWith(".png") && File.Exists(file))
        {
            response.ContentType = "image/png";
            byte[] bytes = File.ReadAllBytes(file);
            response.ContentLength64 = bytes.Length;
            response.OutputStream.Write(bytes, 0, bytes.Length);
            return;
        }
        response.StatusCode = 404;
        Reply(response, "text/plain", "Not found");
    }

    // Reads a data file and points each item's picture file name at this server.
    static JsonObject List(string file, string key, string imageUrl)
    {
        JsonObject root = JsonNode.Parse(File.ReadAllText(Path.Combine(Data, file))).AsObject();
        foreach (JsonNode item in root[key].AsArray())
        {
            item["image"] = imageUrl + item["image"].GetValue<string>();
        }
        return root;
    }

    static void Reply(HttpListenerResponse response, string type, string text)
    {
        byte[] bytes = Encoding.UTF8.GetBytes(text);
        response.ContentType = type + "; charset=utf-8";
        response.ContentLength64 = bytes.Length;
        response.OutputStream.Write(bytes, 0, bytes.Length);
    }
}
