/*
 * Three kinds of build: testing, play testing and release.
 */
namespace DiscoDave
{
    public enum BuildConfigType
    {
        Testing,
        PlayTesting,
        Release
    }
}
