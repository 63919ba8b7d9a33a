/*
 * Contract with a readable, writable Field of type T and an UpdateText method that takes a string.
 */
namespace Garsara.Common
{
    public interface ITextField<T>
    {
        T Field { get; set; }
        void UpdateText(string text);
    }
}
