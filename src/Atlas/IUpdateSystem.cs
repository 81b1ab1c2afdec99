/*
 * System contract for work run on each frame update; it is given the elapsed time.
 */
namespace Atlas
{
    public interface IUpdateSystem : ISystem
    {
        void Update(float deltaTime);
    }
}
