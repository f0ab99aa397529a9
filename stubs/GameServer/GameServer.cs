// Stand-in for the game's remote Pawpaw API server: a small in-memory HTTP server (HttpListener,
// loopback only) implementing the member and pet-state endpoints that PawpawApi calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Threading;

public class GameServer : IDisposable
{
    class Member
    {
        public string Email, Password;
        public string State;          // raw JSON object text, or null
        public double Experience;     // the state's numeric "experience", 0 if absent
        public List<KeyValuePair<string, string>> Actions = new List<KeyValuePair<string, string>>();
    }

    class Reply
    {
        public int Status = 200;
        public string Body = "{\"status\":\"ok\"}";
        public string Token;
    }

    readonly object gate = new object();
    readonly List<Member> members = new List<Member>();   // registration order breaks ties
    readonly Dictionary<string, Member> byEmail = new Dictionary<string, Member>();
    readonly Dictionary<string, Member> byToken = new Dictionary<string, Member>();
    readonly HttpListener listener;
    readonly Thread loop;

    public string Url { get; }

    GameServer(HttpListener listener, int port)
    {
        this.listener = listener;
        Url = "http://127.0.0.1:" + port;
        loop = new Thread(Loop) { IsBackground = true, Name = "GameServer" };
        loop.Start();
    }

    /// <summary>Starts listening on 127.0.0.1:port; port 0 picks a free loopback port.</summary>
    public static GameServer Start(int port = 0)
    {
        for (int attempt = 0; ; attempt++)
        {
            int p = port != 0 ? port : FreePort();
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + p + "/");
            try
            {
                listener.Start();
                return new GameServer(listener, p);
            }
            catch (HttpListenerException) when (port == 0 && attempt < 5)
            {
                listener.Close();   // lost the race for that port; try another
            }
        }
    }

    static int FreePort()
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int p = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return p;
    }

    public void Dispose()
    {
        try { listener.Stop(); listener.Close(); } catch (Exception) { }
        loop.Join(2000);
    }

    void Loop()
    {
        while (true)
        {
            HttpListenerContext ctx;
            try { ctx = listener.GetContext(); }
            catch (Exception) { return; }   // stopped
            ThreadPool.QueueUserWorkItem(_ => Handle(ctx));
        }
    }

    void Handle(HttpListenerContext ctx)
    {
        var res = ctx.Response;
        try
        {
            string text;
            using (var reader = new StreamReader(ctx.Request.InputStream, Encoding.UTF8)) text = reader.ReadToEnd();
            Reply r = Route(ctx.Request.HttpMethod, ctx.Request.Url.AbsolutePath, ctx.Request.Headers["Token"], text);
            res.StatusCode = r.Status;
            if (r.Token != null) res.AddHeader("Token", r.Token);
            byte[] bytes = Encoding.UTF8.GetBytes(r.Body ?? "");
            if (r.Body != null) res.ContentType = "application/json";
            res.ContentLength64 = bytes.Length;
            res.OutputStream.Write(bytes, 0, bytes.Length);
        }
        catch (Exception)
        {
            try { res.StatusCode = 500; } catch (Exception) { }
        }
        finally
        {
            try { res.Close(); } catch (Exception) { }
        }
    }

    static Reply Error(int status, string code, string head)
    {
        return new Reply { Status = status, Body = "{\"code\":\"" + code + "\",\"head\":" + JsonSerializer.Serialize(head) + "}" };
    }

    static string Str(JsonElement body, string name)
    {
        return body.TryGetProperty(name, out JsonElement v) && v.ValueKind == JsonValueKind.String ? v.GetString() : null;
    }

    Reply Route(string method, string path, string token, string text)
    {
        string[] known = { "/members/register", "/members/login", "/members/logout", "/members/info",
                           "/animal/save", "/animal/load", "/animal/leaderboard", "/animal/myPosition" };
        if (method != "POST" || !known.Contains(path)) return new Reply { Status = 404, Body = null };

        JsonElement body;
        try
        {
            using (JsonDocument doc = JsonDocument.Parse(string.IsNullOrWhiteSpace(text) ? "{}" : text)) body = doc.RootElement.Clone();
        }
        catch (JsonException) { return Error(400, "0x00", "Request body is not valid JSON"); }
        if (body.ValueKind != JsonValueKind.Object) return Error(400, "0x00", "Request body must be a JSON object");

        lock (gate)
        {
            if (path == "/members/register" || path == "/members/login")
            {
                string email = Str(body, "email"), password = Str(body, "password");
                if (string.IsNullOrEmpty(email) || string.IsNullOrEmpty(password)) return Error(400, "0x00", "Email and password are required");
                byEmail.TryGetValue(email, out Member m);
                if (path == "/members/register")
                {
                    if (m != null) return Error(400, "0x02", "Email is already registered");
                    m = new Member { Email = email, Password = password };
                    members.Add(m);
                    byEmail[email] = m;
                }
                else if (m == null) return Error(400, "0x01", "No member with that email");
                else if (m.Password != password) return Error(400, "0x03", "Wrong password");
                string fresh = Convert.ToHexString(RandomNumberGenerator.GetBytes(16)).ToLowerInvariant();
                byToken[fresh] = m;
                return new Reply { Token = fresh };
            }

            if (token == null || !byToken.TryGetValue(token, out Member me)) return Error(401, "0x04", "Missing or invalid token");
            List<Member> ranked = members.Where(x => x.State != null).OrderByDescending(x => x.Experience).ToList();
            switch (path)
            {
                case "/members/logout":
                    byToken.Remove(token);
                    return new Reply();
                case "/members/info":
                    return new Reply { Body = "{\"user\":{\"email\":" + JsonSerializer.Serialize(me.Email) + "}}" };
                case "/animal/save":
                    string action = body.TryGetProperty("action", out JsonElement a) ? a.GetRawText() : "null";
                    string data = body.TryGetProperty("data", out JsonElement d) ? d.GetRawText() : "null";
                    me.Actions.Add(new KeyValuePair<string, string>(action, data));
                    if (body.TryGetProperty("state", out JsonElement s) && s.ValueKind == JsonValueKind.Object)
                    {
                        me.State = s.GetRawText();
                        me.Experience = s.TryGetProperty("experience", out JsonElement e) && e.ValueKind == JsonValueKind.Number ? e.GetDouble() : 0;
                    }
                    return new Reply();
                case "/animal/load":
                    return new Reply { Body = "{\"result\":" + (me.State ?? "null") + "}" };
                case "/animal/leaderboard":
                    int limit = int.MaxValue;
                    if (body.TryGetProperty("limit", out JsonElement l) && l.ValueKind == JsonValueKind.Number)
                        limit = (int)Math.Clamp(l.GetDouble(), 0, int.MaxValue);
                    return new Reply { Body = "{\"result\":[" + string.Join(",", ranked.Take(limit).Select(x => "{\"value\":" + x.State + "}")) + "]}" };
                default: // "/animal/myPosition"
                    int index = ranked.IndexOf(me);
                    if (index < 0) return Error(404, "0x05", "No saved pet for this member");
                    return new Reply { Body = "{\"result\":{\"index\":" + (index + 1) + "}}" };
            }
        }
    }
}
