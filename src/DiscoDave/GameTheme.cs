/*
 * Byte-sized theme enum; None is the default value, zero.
 */
namespace DiscoDave
{
    public enum GameTheme : byte
    {
        None,
        Main,
        Halloween
    }
}
