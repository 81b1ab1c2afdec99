namespace Atlas
{
    /// <summary>
    /// Common base of the systems that an ISystemAggregator holds.
    /// </summary>
    public interface ISystem
    {
    }
}
