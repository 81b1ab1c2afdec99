/*
 * Enum of two transition modes, Overwrite and Safe, for choosing how a state change is made.
 */
namespace Atlas
{
    public enum StateTransition
    {
        Overwrite,
        Safe
    }
}
