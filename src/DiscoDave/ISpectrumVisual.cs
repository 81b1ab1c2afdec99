namespace DiscoDave
{
    /// <summary>
    /// Receives audio spectrum samples. Membrane and Visualizer implement it.
    /// </summary>
    interface ISpectrumVisual
    {
        void UpdateVisuals(float[] spectrum);
    }
}
