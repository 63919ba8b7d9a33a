/*
 * Public contract for a button whose only member is a parameterless OnClick.
 */
namespace Garsara.Common
{
    public interface IMonoButton
    {
        void OnClick();
    }
}
