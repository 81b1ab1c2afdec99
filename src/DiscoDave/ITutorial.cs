namespace DiscoDave
{
    /// <summary>
    /// Passes tutorial events to the tutorial one at a time.
    /// </summary>
    public interface ITutorial
    {
        void Consume(TutorialEvent evnt);
    }
}
