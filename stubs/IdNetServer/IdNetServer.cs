// Stand-in for the id.net service: an HTTP server on 127.0.0.1 that answers what IDNET.cs sends
// (registration, login, saved data, score, leaderboard), with its state in memory.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading;

public class IdNetServer
{
    class User
    {
        public string Email, Nickname, Password, Pid;
        public Dictionary<string, string> Data = new Dictionary<string, string>();
    }

    class Best
    {
        public User User;
        public int Score;
        public long UpdatedAt;
    }

    readonly List<User> users = new List<User>();
    readonly Dictionary<string, (User user, string app)> sessions = new Dictionary<string, (User, string)>();
    readonly List<(string app, Best best)> scores = new List<(string, Best)>();
    HttpListener listener;

    public void Start(int port)
    {
        listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        listener.Start();
        new Thread(Serve) { IsBackground = true }.Start(listener);
    }

    public void Stop()
    {
        listener.Close();
    }

    void Serve(object state)
    {
        HttpListener current = (HttpListener)state;
        while (current.IsListening)
        {
            HttpListenerContext context;
            try
            {
                context = current.GetContext();
            }
            catch (HttpListenerException)
            {
                return;
            }
            string answer;
            try
            {
                lock (users)
                {
                    answer = Answer(context.Request);
                }
            }
            catch (Exception)
            {
                answer = Error("Bad request");
            }
            if (answer == null)
            {
                context.Response.StatusCode = 404;
                answer = Error("Not found");
            }
            byte[] body = Encoding.UTF8.GetBytes(answer);
            context.Response.ContentType = "application/json";
            context.Response.OutputStream.Write(body);
            context.Response.Close();
        }
    }

    static string Error(string message)
    {
        return JsonSerializer.Serialize(new { error = message });
    }

    static object Public(User user)
    {
        return new { email = user.Email, nickname = user.Nickname, pid = user.Pid };
    }

    string Answer(HttpListenerRequest request)
    {
        string path = request.Url.AbsolutePath;
        if (path == "/api/v1/json/leaderboard")
        {
            return Leaderboard(request.QueryString["client_id"]);
        }
        string text = new StreamReader(request.InputStream).ReadToEnd();
        JsonObject body = JsonNode.Parse(text).AsObject();
        string Field(string name) => body[name]?.ToString() ?? string.Empty;

        if (path == "/api/user_data/register")
        {
            var errors = new[] { "email", "nickname", "password" }.Where(f => Field(f) == string.Empty)
                .ToDictionary(f => f, f => "can't be blank");
            if (users.Any(u => u.Email == Field("email")))
            {
                errors["email"] = "has already been taken";
            }
            if (errors.Count > 0)
            {
                return JsonSerializer.Serialize(new { errors });
            }
            User user = new User { Email = Field("email"), Nickname = Field("nickname"), Password = Field("password"), Pid = Guid.NewGuid().ToString("N") };
            users.Add(user);
            return JsonSerializer.Serialize(new { user = Public(user) });
        }
        if (path == "/api/user_data/login")
        {
            User user = users.FirstOrDefault(u => u.Email == Field("login") && u.Password == Field("password"));
            if (user == null)
            {
                return Error("Invalid login or password");
            }
            string sessionKey = Guid.NewGuid().ToString("N");
            sessions[sessionKey] = (user, Field("app_id"));
            return JsonSerializer.Serialize(new { sessionKey, user = Public(user) });
        }
        if (!sessions.TryGetValue(Field("session"), out var session))
        {
            return Error("Invalid session");
        }
        Dictionary<string, string> data = session.user.Data;
        string key = Field("key");
        switch (path)
        {
            case "/api/user_data/submit":
                data[key] = Field("value");
                return JsonSerializer.Serialize(new { key, jsondata = data[key] });
            case "/api/user_data/retrieve":
                return data.ContainsKey(key) ? JsonSerializer.Serialize(new { key, jsondata = data[key] }) : Error("No data for " + key);
            case "/api/user_data/remove":
                return data.Remove(key) ? JsonSerializer.Serialize(new { key }) : Error("No data for " + key);
            case "/api/score.json":
                if (!double.TryParse(Field("score"), NumberStyles.Float, CultureInfo.InvariantCulture, out double score))
                {
                    return "false";
                }
                Best best = scores.Where(s => s.app == session.app && s.best.User == session.user).Select(s => s.best).FirstOrDefault();
                if (best == null)
                {
                    best = new Best { User = session.user, Score = int.MinValue };
                    scores.Add((session.app, best));
                }
                if (score > best.Score)
                {
                    best.Score = (int)score;
                    best.UpdatedAt = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
                }
                return "true";
        }
        return null;
    }

    string Leaderboard(string app)
    {
        if (string.IsNullOrEmpty(app))
        {
            return Error("client_id is required");
        }
        var data = scores.Where(s => s.app == app).Select(s => s.best).OrderByDescending(b => b.Score)
            .Select(b => new { user = new { id = b.User.Pid, nickname = b.User.Nickname }, score = b.Score, updated_at = b.UpdatedAt });
        return JsonSerializer.Serialize(new { data });
    }
}
