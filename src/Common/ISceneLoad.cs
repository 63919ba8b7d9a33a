/*
 * Internal contract with a single parameterless LoadScene method that returns nothing.
 */
namespace Garsara.Common
{
    internal interface ISceneLoad
    {
        void LoadScene();
    }
}
