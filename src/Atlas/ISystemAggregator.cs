/*
 * Contract for a collection of systems that can be added, removed, toggled and returned as an
 * array.
 */
namespace Atlas
{
    public interface ISystemAggregator
    {
        void AddSystem(ISystem system);
        void RemoveSystem(ISystem system);
        void ToggleSystem(ISystem system);
        ISystem[] Systems();
    }
}
