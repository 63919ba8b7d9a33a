/*
 * Generic contract for initialising an instance and destroying itself, neither taking arguments.
 */
namespace Garsara.Common
{
    public interface ISingleton<T>
    {
        void InitInstance();
        void DestroySelf();
    }
}
