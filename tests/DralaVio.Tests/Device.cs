// Test helpers: a fresh device root, the housing API replacement on a free loopback port, and the app booted through
// DroidHost exactly as `dotnet run --project stubs/DroidHost` boots it.
using System;
using System.IO;
using DralaVio.Host;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DralaVio.Tests
{
    public sealed class Device : IDisposable
    {
        public string Root { get; }
        public HousingApiServer Api { get; private set; }
        public DroidHost Host { get; private set; }
        public string Screen { get; private set; }

        public Device(bool withApi = true, string root = null, HousingApiServer api = null)
        {
            Root = root ?? Path.Combine(Path.GetTempPath(), "dralavio-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Root);
            Environment.SetEnvironmentVariable("DRALAVIO_DEVICE_ROOT", Root);
            Api = api ?? (withApi ? HousingApiServer.Start(0, Path.Combine(Root, "api.json"), TextWriter.Null) : null);
            Environment.SetEnvironmentVariable("DRALAVIO_API_URL", Api?.BaseUrl ?? "http://127.0.0.1:9");
            Plugin.Media.MediaHost.PicturesRoot = Path.Combine(Root, "Pictures");
        }

        /// <summary>Boots the app on this device through MainApplication, SplashActivity and MainActivity.</summary>
        public string Boot()
        {
            Host = new DroidHost();
            return Screen = Host.Start();
        }

        /// <summary>Runs host commands in order and returns the last screen.</summary>
        public string Run(params string[] commands)
        {
            foreach (var c in commands) Screen = Host.Execute(c);
            return Screen;
        }

        /// <summary>The number of the first screen item whose text is or contains `text`.</summary>
        public int N(string text) => (Host.Find(text) ?? throw new Xunit.Sdk.XunitException("not on screen: " + text + "\n" + Screen)).Number;

        public void Dispose()
        {
            Host?.Dispose();
            Api?.Dispose();
        }
    }
}
