using Atlas;

namespace DiscoDave
{
    /// <summary>
    /// Fills an object's [Dependency] fields from the services registered with Atlas.
    /// </summary>
    public static class IOC
    {
        public static void InjectDependenciesInto(object target)
        {
            AtlasExtensions.Inject(target);
        }
    }
}
