namespace Atlas
{
    /// <summary>
    /// Process-wide front of the container: Main sets the container, injector and locator once, then
    /// everyone registers and resolves through these statics.
    /// </summary>
    public static class AtlasExtensions
    {
        static IIoCContainer _container;
        static IDependencyInjector _injector;
        static IServiceLocator _locator;

        public static void SetIocContainer(IIoCContainer container)
        {
            _container = container;
        }

        public static void SetDependencyInjector(IDependencyInjector injector)
        {
            _injector = injector;
        }

        public static void SetServiceLocator(IServiceLocator locator)
        {
            _locator = locator;
        }

        public static void RegisterSingleton<T>(T instance, string key = null) where T : class
        {
            _container.RegisterSingleton<T>(instance, key);
        }

        public static T Resolve<T>(string key = null) where T : class
        {
            return _locator.Resolve<T>(key);
        }

        /// <summary>
        /// Fills the [Dependency] fields of the object's runtime type.
        /// </summary>
        public static object Inject(object obj)
        {
            return _injector.Inject(obj.GetType(), obj);
        }
    }
}
