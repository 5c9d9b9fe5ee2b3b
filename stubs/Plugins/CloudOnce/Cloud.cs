// Stand-in for the CloudOnce plug-in (Trollpants.CloudOnce): a small working replacement. The cloud
// variables are kept in CloudSave.json under Application.persistentDataPath: Storage.Save writes them and
// raises OnCloudSaveComplete(true); Storage.Load reads them back and raises OnCloudLoadComplete(true), or
// OnCloudLoadComplete(false) when nothing was saved yet.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using UnityEngine;

namespace Trollpants.CloudOnce
{
    public static class Cloud
    {
        public static event Action<bool> OnCloudSaveComplete;
        public static event Action<bool> OnCloudLoadComplete;

        static string FilePath => Path.Combine(Application.persistentDataPath, "CloudSave.json");

        public static class Storage
        {
            public static void Save()
            {
                var values = new Dictionary<string, string> { { "UserData", CloudVariables.UserData } };
                File.WriteAllText(FilePath, JsonSerializer.Serialize(values));
                OnCloudSaveComplete?.Invoke(true);
            }

            public static void Load()
            {
                Dictionary<string, string> values = null;
                if (File.Exists(FilePath))
                {
                    try { values = JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath)); }
                    catch (JsonException) { values = null; }
                }
                if (values == null)
                {
                    OnCloudLoadComplete?.Invoke(false);
                    return;
                }
                if (values.TryGetValue("UserData", out string userData)) CloudVariables.UserData = userData;
                OnCloudLoadComplete?.Invoke(true);
            }
        }
    }

    /// <summary>The game's cloud variables (generated per game in real projects).</summary>
    public static class CloudVariables
    {
        public static string UserData { get; set; } = "";
    }
}
