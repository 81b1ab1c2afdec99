using System.Linq;
using UnityEngine;

namespace DiscoDave
{
    /// <summary>
    /// Holds a character model in the UI and shows it lit when available, darkened when not.
    /// </summary>
    public class UICharacterWrapper : MonoBehaviour
    {
        /// <summary>
        /// How far an unavailable model's colours go towards black.
        /// </summary>
        [SerializeField]
        float _darkness = 0.8f;

        Renderer[] _renderers;
        Color[] _colors;

        /// <summary>
        /// Takes the model as a child and keeps its own colours, so SetAvailable can restore them.
        /// </summary>
        public void Init(GameObject character)
        {
            character.transform.SetParent(transform, false);
            _renderers = character.GetComponentsInChildren<Renderer>();
            _colors = _renderers.Select(x => x.material.color).ToArray();
        }

        public void SetAvailable(bool available)
        {
            for (int i = 0; i < _renderers.Length; i++)
            {
                _renderers[i].material.color = available ? _colors[i] : Color.Lerp(_colors[i], Color.black, _darkness);
            }
        }
    }
}
