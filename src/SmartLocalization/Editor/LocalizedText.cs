/*
 * Keeps a UI Text showing the LanguageManager string for localizedKey. Start fills the text once
 * and subscribes to language changes. OnDestroy unsubscribes only when LanguageManager.HasInstance
 * is true. Changing localizedKey later takes effect only at the next language change.
 */
using UnityEngine;
using UnityEngine.UI;

namespace SmartLocalization.Editor
{
    [RequireComponent(typeof(Text))]
    public class LocalizedText : MonoBehaviour
    {
        private Text textObject;
        public string localizedKey = "INSERT_KEY_HERE";

        private void Start()
        {
            textObject = GetComponent<Text>();

            var languageManager = LanguageManager.Instance;
            languageManager.OnChangeLanguage += OnChangeLanguage;
            OnChangeLanguage(languageManager);
        }

        private void OnDestroy()
        {
            if (!LanguageManager.HasInstance)
                return;

            LanguageManager.Instance.OnChangeLanguage -= OnChangeLanguage;
        }

        private void OnChangeLanguage(LanguageManager languageManager)
        {
            textObject.text = LanguageManager.Instance.GetTextValue(localizedKey);
        }
    }
}
