using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test builds its objects as the level would hold them on a fresh engine stand-in, with
/// the shared game state back at its start and PlayerPrefs in a file of its own.
/// </summary>
public abstract class Scene : IDisposable
{
    protected Scene()
    {
        Host.Reset();
        Host.PlayerPrefsPath = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");
        foreach (var (f, v) in start) f.SetValue(null, v);
    }

    // The shared game state as the game starts, taken before any test runs.
    static readonly (FieldInfo, object)[] start = typeof(mpmaster).GetFields().Concat(typeof(spmaster).GetFields())
        .Select(f => (f, f.GetValue(null))).ToArray();

    public virtual void Dispose() => File.Delete(Host.PlayerPrefsPath);

    /// <summary>An object at a place, with a box collider (a trigger unless solid) and the given parts.</summary>
    protected static GameObject Obj(string tag, Vector3 at, bool collider = false, bool trigger = true, float size = 1)
    {
        var go = new GameObject(tag) { tag = tag };
        go.transform.position = at;
        go.transform.localScale = Vector3.one * size;
        if (collider) go.AddComponent<Collider>(c => c.isTrigger = trigger);
        return go;
    }

    protected static GameObject WithSound(GameObject go) { go.AddComponent<AudioSource>(); return go; }
    protected static GameObject Player(Vector3 at) => Obj("Player", at, collider: true);
    protected static Vector3 V(float x, float y, float z) => new Vector3(x, y, z);

    /// <summary>Runs until the first level is asked for, at most the given game time; the time it took.</summary>
    protected static float UntilLevel(float max = 10)
    {
        double start = Host.Now;
        while (Host.LevelsLoaded.Count == 0 && Host.Now - start < max) Host.Step();
        return (float)(Host.Now - start);
    }

    protected static void Levels(params string[] expected) => Assert.Equal(expected, Host.LevelsLoaded);

    protected static void Near(Vector3 expected, Vector3 actual, float within = 0.01f) =>
        Assert.True(Vector3.Distance(expected, actual) < within, "expected " + expected + ", got " + actual);

    protected static int Count(string name) => Host.Objects.Count(o => o.name == name);

    /// <summary>The game closed and started again: a fresh engine, with the saved settings kept.</summary>
    protected static void Restart()
    {
        string prefs = Host.PlayerPrefsPath;
        Host.Reset();
        Host.PlayerPrefsPath = prefs;
    }
}

/// <summary>A web host on this machine: serves stubs/www, or one body for every address.</summary>
public sealed class WebHost : IDisposable
{
    readonly HttpListener listener = new HttpListener();

    public WebHost(string body = null)
    {
        int port = FreePort();
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        listener.Start();
        Host.WwwHost = "127.0.0.1:" + port;
        string root = Path.Combine(FindUp("stubs"), "www");
        Task.Run(async () =>
        {
            while (listener.IsListening)
            {
                var ctx = await listener.GetContextAsync();
                string file = Path.Combine(root, ctx.Request.Url.AbsolutePath.TrimStart('/'));
                string text = body ?? (File.Exists(file) ? File.ReadAllText(file) : null);
                ctx.Response.StatusCode = text == null ? 404 : 200;
                byte[] bytes = Encoding.UTF8.GetBytes(text ?? "");
                ctx.Response.OutputStream.Write(bytes);
                ctx.Response.Close();
            }
        });
    }

    /// <summary>Points WWW at a port where nothing listens.</summary>
    public static void Down() => Host.WwwHost = "127.0.0.1:" + FreePort();

    static int FreePort()
    {
        var l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        int port = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return port;
    }

    static string FindUp(string name)
    {
        var dir = new DirectoryInfo(AppContext.BaseDirectory);
        while (!Directory.Exists(Path.Combine(dir.FullName, name))) dir = dir.Parent;
        return Path.Combine(dir.FullName, name);
    }

    public void Dispose() => listener.Close();
}
