// Stand-in for the localisation package, not the package itself: written from the game's calls. It
// reads the game's own language files, Resources/Localization/<code>.txt (key=value lines), beside
// the program.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

namespace SmartLocalization
{
    public class SmartCultureInfo
    {
        public string languageCode;

        public SmartCultureInfo(string languageCode)
        {
            this.languageCode = languageCode;
        }
    }

    public class LanguageManager : MonoBehaviour
    {
        static LanguageManager instance;
        readonly Dictionary<string, string> texts = new Dictionary<string, string>();

        public static LanguageManager Instance { get { return World.Service(ref instance); } }

        public SmartCultureInfo CurrentlyLoadedCulture { get; private set; }

        void Awake()
        {
            ChangeLanguage("en");
        }

        /// <summary>The loaded language's text for the key, or null.</summary>
        public string GetTextValue(string key)
        {
            string value;
            return texts.TryGetValue(key, out value) ? value : null;
        }

        public void ChangeLanguage(string languageCode)
        {
            if (!File.Exists(FilePath(languageCode)))
            {
                Debug.LogError("No language file for " + languageCode);
                return;
            }
            texts.Clear();
            foreach (string line in File.ReadAllLines(FilePath(languageCode)))
                if (line.IndexOf('=') > 0)
                    texts[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
            CurrentlyLoadedCulture = new SmartCultureInfo(languageCode);
        }

        public void ChangeLanguage(SmartCultureInfo culture)
        {
            ChangeLanguage(culture.languageCode);
        }

        /// <summary>The machine's language when the game has a file for it, else null.</summary>
        public SmartCultureInfo GetDeviceCultureIfSupported()
        {
            string code = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
            return File.Exists(FilePath(code)) ? new SmartCultureInfo(code) : null;
        }

        static string FilePath(string languageCode)
        {
            return Path.Combine(AppContext.BaseDirectory, "Resources", "Localization", languageCode + ".txt");
        }
    }
}
