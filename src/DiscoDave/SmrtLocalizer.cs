/*
 * Adapts a Smart Localization LanguageManager to ILocalizer, handing locale changes and text
 * lookups to the manager it was given.
 */
using System;
using FENBENOR;
using SmartLocalization;

namespace DiscoDave
{
    /// <summary>
    /// ILocalizer over Smart Localization. Formatted texts fill their {0}, {1}... with the params.
    /// </summary>
    public class SmrtLocalizer : ILocalizer
    {
        LanguageManager _languageManager;

        public SmrtLocalizer(LanguageManager languageManager)
        {
            _languageManager = languageManager;
        }

        public void SetLocale(string locale, Action<string> done)
        {
            _languageManager.ChangeLanguage(locale);
            // The callback runs at once with the requested locale as passed in, not with
            // LoadedLanguage.
            done(locale);
        }

        public string GetLocale()
        {
            return _languageManager.LoadedLanguage;
        }

        public string Get(string id)
        {
            return _languageManager.GetTextValue(id);
        }

        public string Get(string id, params string[] formatParams)
        {
            // The text is looked up by id first; a placeholder index beyond the params makes
            // string.Format throw a FormatException.
            return string.Format(Get(id), formatParams);
        }
    }
}
