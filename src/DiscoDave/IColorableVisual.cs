using UnityEngine;

namespace DiscoDave
{
    /// <summary>
    /// Visual that can be tinted and briefly highlighted. Visualizer implements it.
    /// </summary>
    interface IColorableVisual
    {
        void SetColor(Color color);
        void Highlight();
    }
}
