// Stand-in for the Unity engine's Application, Debug, WaitForSeconds, WWW and PlayerPrefs.
// Levels asked for and addresses opened are recorded on Host; WWW fetches over HTTP in the
// background (to WWW_HOST when set); PlayerPrefs keeps its values in a file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
    public enum RuntimePlatform { WindowsPlayer, OSXEditor }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        public static void LoadLevel(string name) => Host.LevelsLoaded.Add(name);
        public static string loadedLevelName => Host.LevelsLoaded.LastOrDefault() ?? "";
        public static void OpenURL(string url) => Host.UrlsOpened.Add(url);
        /// <summary>Empty, as in a standalone player.</summary>
        public static string absoluteURL => "";
        public static RuntimePlatform platform => Host.Platform;
        public static bool isWebPlayer => false;
        public static NetworkReachability internetReachability => Host.Reachability;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            string line = Convert.ToString(message, CultureInfo.InvariantCulture);
            Host.Printed.Add(line);
            Console.WriteLine(line);
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WWW
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        internal static int pending;
        readonly Task<string> download;

        public WWW(string url)
        {
            Interlocked.Increment(ref pending);
            download = Fetch(url);
        }

        static async Task<string> Fetch(string url)
        {
            try
            {
                var address = new UriBuilder(url);
                if (!string.IsNullOrEmpty(Host.WwwHost))
                {
                    var hostPort = Host.WwwHost.Split(':');
                    address.Host = hostPort[0];
                    address.Port = hostPort.Length > 1 ? int.Parse(hostPort[1]) : 80;
                }
                using var response = await client.GetAsync(address.Uri).ConfigureAwait(false);
                return response.IsSuccessStatusCode ? await response.Content.ReadAsStringAsync().ConfigureAwait(false) : "";
            }
            catch (Exception)
            {
                return "";
            }
            finally
            {
                Interlocked.Decrement(ref pending);
            }
        }

        public bool isDone => download.IsCompleted;
        /// <summary>The body once the download is done; empty before that and on failure.</summary>
        public string text => download.IsCompleted ? download.Result : "";
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, int> values;

        internal static void Forget() => values = null;

        static Dictionary<string, int> Values()
        {
            if (values != null) return values;
            string path = Host.PlayerPrefsPath; // wakes Host first: its Reset forgets the values
            values = new Dictionary<string, int>();
            if (File.Exists(path))
                foreach (var line in File.ReadAllLines(path))
                {
                    int eq = line.LastIndexOf('=');
                    if (eq > 0 && int.TryParse(line.Substring(eq + 1), out int v)) values[line.Substring(0, eq)] = v;
                }
            return values;
        }

        public static int GetInt(string key) => Values().TryGetValue(key, out int v) ? v : 0;

        public static void SetInt(string key, int value)
        {
            Values()[key] = value;
            File.WriteAllLines(Host.PlayerPrefsPath, values.Select(kv => kv.Key + "=" + kv.Value));
        }
    }
}
