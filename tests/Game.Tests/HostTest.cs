using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using CrimsonPlugins;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    // Boots the game through the host, as `dotnet run --project host` does, with a PlayerPrefs file of
    // its own, and keeps every line the game logs.
    public abstract class HostTest : IDisposable
    {
        protected readonly string prefsPath = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".json");
        protected readonly StringBuilder log = new StringBuilder();

        protected HostTest()
        {
            Application.logMessageReceived += OnLog;
        }

        protected void Boot()
        {
            GameHost.Boot(prefsPath);
        }

        // Runs host commands in order and returns what they print.
        protected string Run(params string[] lines)
        {
            StringBuilder output = new StringBuilder();
            foreach (string line in lines)
            {
                output.Append(GameHost.Run(line)).Append('\n');
            }
            return output.ToString();
        }

        protected static int Count(string text, string part)
        {
            return Regex.Matches(text, Regex.Escape(part)).Count;
        }

        // The player buys the VIP ticket; only a test may complete a purchase with the billing stand-in.
        protected static void BuyVIP()
        {
            IAPManager.GetInstance().GetComponent<ProductManager>().CompletePurchaseForTest("VIPTicket", false);
        }

        // The child of t at path, names joined by '/'.
        protected static Transform At(Transform t, string path)
        {
            foreach (string name in path.Split('/'))
            {
                t = t.Cast<Transform>().First(c => c.name == name);
            }
            return t;
        }

        public void Dispose()
        {
            Application.logMessageReceived -= OnLog;
            File.Delete(prefsPath);
        }

        void OnLog(string condition, string stackTrace, LogType type)
        {
            log.Append(type == LogType.Log ? "" : type + ": ").Append(condition).Append('\n');
        }
    }
}
