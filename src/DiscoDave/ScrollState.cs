namespace DiscoDave
{
    /// <summary>
    /// Whether a snapping scroll rests on an item, and which item it rests on (or last rested on).
    /// </summary>
    public struct ScrollState
    {
        public bool Snapped;
        public int SnappedItemIndex;
    }
}
