/*
 * System contract for work run in the late update pass; it is given the elapsed time.
 */
namespace Atlas
{
    public interface ILateUpdateSystem : ISystem
    {
        void LateUpdate(float deltaTime);
    }
}
