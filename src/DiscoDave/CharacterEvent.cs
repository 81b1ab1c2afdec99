/*
 * Enum of character events stored in GameStatus; None is the default value.
 */
namespace DiscoDave
{
    public enum CharacterEvent
    {
        None,
        DaveMoved,
        DaveHitGround,
        DaveAtMaxHeight
    }
}
