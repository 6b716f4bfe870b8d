// A replacement for Smart Localization's LanguageManager: the default language's texts.
using System.Collections.Generic;
using UnityEngine;

namespace SmartLocalization
{
    public class LanguageManager
    {
        public static LanguageManager Instance { get; } = new();
        readonly Dictionary<string, string> texts = Resources.Load<Dictionary<string, string>>("Language.en");

        public string GetTextValue(string key) => texts.GetValueOrDefault(key);
    }
}
