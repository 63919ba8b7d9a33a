/*
 * Contract for a state with parameterless Enter and Exit methods.
 */
namespace Garsara.Common
{
    public interface IState
    {
        void Enter();
        void Exit();
    }
}
