using FENBENOR;
using UnityEngine;

namespace DiscoDave
{
    /// <summary>
    /// The tagged texts of the scene, inactive ones included, written again in the current language
    /// by Localize.
    /// </summary>
    public class TextLocalizer
    {
        TextLocalizerTag[] _tags;

        TextLocalizer(TextLocalizerTag[] tags)
        {
            _tags = tags;
        }

        public static TextLocalizer SceneTextLocalizer()
        {
            return new TextLocalizer(Object.FindObjectsOfType<TextLocalizerTag>(true));
        }

        public void Localize(ILocalizer localizer)
        {
            foreach (var tag in _tags)
            {
                tag.Localize(localizer);
            }
        }
    }
}
