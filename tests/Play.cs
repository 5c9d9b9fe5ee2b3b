using System;
using System.IO;
using Example;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Plays a scene through the start program's host, on a data folder of its own, and keeps what the
    /// game printed.
    /// </summary>
    public sealed class Play : IDisposable
    {
        readonly StringWriter output = new StringWriter();
        readonly TextWriter console = Console.Out;
        public readonly string DataPath;

        public Play(string scene = "Title", string dataPath = null, string platform = null, bool online = false)
        {
            DataPath = dataPath ?? Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(DataPath);
            Environment.SetEnvironmentVariable("UNITY_DATA_PATH", DataPath);
            Environment.SetEnvironmentVariable("UNITY_PLATFORM", platform);
            Environment.SetEnvironmentVariable("UNITY_INTERNET", online ? "1" : null);
            Environment.SetEnvironmentVariable("UNITY_LANGUAGE", null);
            Console.SetOut(output);
            Host.Start(scene);
        }

        public string Output => output.ToString();

        /// <summary>Typed commands, one a line, as the start program reads them.</summary>
        public Play Do(params string[] lines)
        {
            foreach (string line in lines) Host.Execute(line);
            return this;
        }

        public GameObject Find(string path) => Host.Find(path);
        public T Get<T>(string path) => Host.Find(path).GetComponent<T>();
        public bool Active(string path) => Host.Find(path).activeInHierarchy;

        public void Dispose()
        {
            Host.Quit();
            Console.SetOut(console);
        }
    }
}
