// Stand-in for NGUI's Localization: the known languages (set by the host; null when none were loaded)
// and the chosen language, which is kept and also written to PlayerPrefs "Language" as NGUI does.
using System.Linq;
using UnityEngine;

public static class Localization
{
    static string mLanguage;

    public static string[] knownLanguages { get; set; }

    public static string language
    {
        get => mLanguage ?? (mLanguage = PlayerPrefs.GetString("Language", knownLanguages?.FirstOrDefault() ?? "English"));
        set
        {
            if (mLanguage == value) return;
            mLanguage = value;
            PlayerPrefs.SetString("Language", value);
        }
    }
}
