/*
 * System contract with a single setup call that takes no time argument.
 */
namespace Atlas
{
    public interface IInitializeSystem : ISystem
    {
        void Initialize();
    }
}
