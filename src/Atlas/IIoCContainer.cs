/*
 * Contract for registering types with a container: as instances, as interface-to-class mappings
 * with an optional string key, or as singletons, and for unregistering them. The class constraints
 * keep value types out.
 */
namespace Atlas
{
    public interface IIoCContainer
	{
        void Register<T>(T instance = null) where T : class;
        void Register<TInterface, TClass>(string key = null) where TClass : class, TInterface;
        void UnRegister<T>() where T : class;
        void RegisterSingleton<T>() where T : class;
        void UnRegister<TInterface, TClass>(string key = null) where TClass : class, TInterface;
        void RegisterSingleton<T>(T instance, string key = null) where T : class;
        void RegisterSingleton<TInterface, TClass>(string key = null) where TClass : class, TInterface;
    }
}
