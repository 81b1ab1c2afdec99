/*
 * Contract for a finite-state-machine state, with setup, enter, exit and per-tick hooks.
 */
namespace Atlas
{
    public interface IFSMState
    {
        void Initialize();
        void Enter();
        void Exit();
        void Tick(float deltaTime);
    }
}
