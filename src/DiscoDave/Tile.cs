using UnityEngine;

namespace DiscoDave
{
    /// <summary>
    /// One board tile, tagged "Tile". Its palette index shows as the emission colour of its own
    /// material, since the ToneChanger drives the material's _Color.
    /// </summary>
    public class Tile : MonoBehaviour
    {
        private const string COLOR_ID = "_Emission";

        public int ColorIndex { get; private set; }

        public Material Material { get; private set; }

        private void Awake()
        {
            // Renderer.material is this renderer's own copy.
            Material = GetComponent<Renderer>().material;
        }

        public void Paint(int colorIndex, Color color)
        {
            ColorIndex = colorIndex;
            Show(color);
        }

        /// <summary>
        /// Shows a colour without changing the index, as the colour-streak animation does.
        /// </summary>
        public void Show(Color color)
        {
            Material.SetColor(COLOR_ID, color);
        }
    }
}
