namespace Atlas
{
    /// <summary>
    /// A cached entry of an IAtlasGroup: an entity with its components of the cached types.
    /// </summary>
    public class EntityAndComponents
    {
    }
}
