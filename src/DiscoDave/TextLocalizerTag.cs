using FENBENOR;
using UnityEngine;
using UnityEngine.UI;

namespace DiscoDave
{
    /// <summary>
    /// Tags the Text on its GameObject with the key of its localized string.
    /// </summary>
    [RequireComponent(typeof(Text))]
    public class TextLocalizerTag : MonoBehaviour
    {
        [SerializeField]
        string _key;

        public void Localize(ILocalizer localizer)
        {
            GetComponent<Text>().text = localizer.Get(_key);
        }
    }
}
