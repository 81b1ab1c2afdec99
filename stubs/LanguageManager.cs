// Small working replacement of Smart Localization's LanguageManager: ChangeLanguage(code) loads
// Resources/Localization/<code>.txt (KEY=value lines, "\n" in a value is a newline) and raises
// OnChangeLanguage; GetTextValue(key) gives a text of the loaded language.
using System.Collections.Generic;
using UnityEngine;

namespace SmartLocalization
{
    public delegate void ChangeLanguageEventHandler(LanguageManager thisLanguageManager);

    public class LanguageManager
    {
        static LanguageManager _instance;

        Dictionary<string, string> _texts = new Dictionary<string, string>();

        static LanguageManager()
        {
            EngineHost.Resetting += () => _instance = null;
        }

        public static LanguageManager Instance
        {
            get { return _instance ?? (_instance = new LanguageManager()); }
        }

        public static bool HasInstance
        {
            get { return _instance != null; }
        }

        public event ChangeLanguageEventHandler OnChangeLanguage;

        /// <summary>The code of the loaded language, null before the first ChangeLanguage.</summary>
        public string LoadedLanguage { get; private set; }

        public void ChangeLanguage(string languageCode)
        {
            var asset = Resources.Load("Localization/" + languageCode) as TextAsset;
            if (asset == null)
            {
                EngineHost.Print("LanguageManager: no language " + languageCode);
                return;
            }
            _texts.Clear();
            foreach (var line in asset.text.Split('\n'))
            {
                int separator = line.IndexOf('=');
                if (separator > 0)
                {
                    _texts[line.Substring(0, separator).Trim()] = line.Substring(separator + 1).TrimEnd('\r').Replace("\\n", "\n");
                }
            }
            LoadedLanguage = languageCode;
            EngineHost.Print("LanguageManager: language " + languageCode);
            if (OnChangeLanguage != null)
            {
                OnChangeLanguage(this);
            }
        }

        public string GetTextValue(string key)
        {
            string text;
            if (!_texts.TryGetValue(key, out text))
            {
                EngineHost.Print("LanguageManager: no key " + key + " in " + LoadedLanguage);
            }
            return text;
        }
    }
}
