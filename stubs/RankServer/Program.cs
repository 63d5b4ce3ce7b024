// Stand-in for the game's rank server: getUid/update/getList (game 1005), form posts on http://127.0.0.1:PORT.
using System.Net;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Web;

int port = args.Length > 0 ? int.Parse(args[0]) : 8765;
var players = new List<(string uid, decimal score, string scoreText, string pld)>();
int nextUid = 100000;
var json = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
var http = new HttpListener();
http.Prefixes.Add($"http://127.0.0.1:{port}/");
http.Start();
Console.WriteLine($"rank server on http://127.0.0.1:{port}");
while (true)
{
    var ctx = http.GetContext();
    try
    {
        var form = HttpUtility.ParseQueryString(new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd());
        var path = ctx.Request.HttpMethod == "POST" ? ctx.Request.Url.AbsolutePath : "";
        object reply = null;
        if (path == "/groupRank/getUid_1005")
            reply = new { error = 0, data = new { uid = (++nextUid).ToString() } };
        else if (path == "/groupRank/update_1005")
        {
            string uid = form["uid"], score = form["score"];
            if (string.IsNullOrEmpty(uid) || !decimal.TryParse(score, out var value))
                reply = new { error = 1 };
            else
            {
                players.RemoveAll(p => p.uid == uid);
                players.Add((uid, value, score, form["payload"] ?? "{}"));
                players = players.OrderByDescending(p => p.score).ToList();
                reply = new { error = 0, data = new { rank = players.FindIndex(p => p.uid == uid) + 1 } };
            }
        }
        else if (path == "/groupRank/getList_1005")
            reply = new { error = 0, data = new { list = players.Select(p => new { p.uid, score = p.scoreText, p.pld }) } };
        Console.WriteLine($"{ctx.Request.Url.AbsolutePath} {(reply == null ? 404 : 200)}");
        ctx.Response.StatusCode = reply == null ? 404 : 200;
        ctx.Response.ContentType = "application/json";
        ctx.Response.KeepAlive = false;
        ctx.Response.OutputStream.Write(Encoding.UTF8.GetBytes(reply == null ? "{}" : JsonSerializer.Serialize(reply, json)));
        ctx.Response.Close();
    }
    catch (Exception e) { Console.WriteLine(e.Message); }
}
