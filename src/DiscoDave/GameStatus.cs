/*
 * Snapshot of a run: coin, score and combo counters as longs, combo average and maximum, play
 * length, whether a revive was used, and the latest character event.
 */
namespace DiscoDave
{
    public struct GameStatus
    {
        public long Coins;
        public long Score;
        public long Combo;
        public long PreviousScore;
        public long ComboCount;

        public long ComboValueAvg;
        public long ComboValueMax;

        public float PlayLength;

        public bool ConsumedRevive;

        public CharacterEvent CharacterEvent;
    }
}
