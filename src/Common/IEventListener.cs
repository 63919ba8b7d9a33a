/*
 * Internal contract with one method to add listeners and one to remove them.
 */
namespace Garsara.Common
{
    internal interface IEventListener
    {
        void AddListeners();
        void RemoveListeners();
    }
}
