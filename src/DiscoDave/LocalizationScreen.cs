/*
 * Lets the player pick a language. ChangeLanguage asks the localizer to switch locale. When the
 * localizer calls back, the screen relocalizes the texts, shows the language's display name and
 * pops itself.
 */
using Atlas;
using FENBENOR;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DiscoDave
{
    public class LocalizationScreen : MonoBehaviour, IScreen
    {
        [Dependency]
        ScreenStack _screenStack;

        [Dependency]
        ILocalizer _localizer;

        [Dependency]
        TextLocalizer _textLocalizer;

        [SerializeField]
        Text _selectedLanguage;

        /// <summary>
        /// Maps locale codes to the names shown in _selectedLanguage; it is filled in Init.
        /// </summary>
        Dictionary<string, string> _languages;

        public void Init()
        {
            IOC.InjectDependenciesInto(this);
            _languages = new Dictionary<string, string>();
            _languages.Add("en-US", "ENGLISH");
            _languages.Add("fr", "FRENCH");
            _languages.Add("es", "SPANISH");
            _languages.Add("it", "ITALIAN");
            _languages.Add("de", "GERMAN");
        }

        public void AddedToStack(ScreenParams paramz)
        {
            BecameVisible();
        }

        public void BecameVisible()
        {
            gameObject.SetActive(true);
        }

        public void RemovedFromStack()
        {
            BecameHidden();
        }

        public void BecameHidden()
        {
            gameObject.SetActive(false);
        }

        public void ChangeLanguage(string locale)
        {
            // The pop happens in the callback, so the screen stays open until the localizer
            // reports that the switch is done.
            _localizer.SetLocale(locale, LanguageChanged);
        }

        void LanguageChanged(string locale)
        {
            _textLocalizer.Localize(_localizer);
            // Only the five codes added in Init are found here; any other locale throws
            // KeyNotFoundException before the pop.
            _selectedLanguage.text = _languages[locale];
            _screenStack.Pop();
        }

        public void BackButtonHandler()
        {
            _screenStack.Pop();
        }
    }
}
