/*
 * System contract for work run on a fixed time step; it is given the step length.
 */
namespace Atlas
{
    public interface IFixedUpdateSystem : ISystem
    {
        void FixedUpdate(float fixedDelta);
    }
}
