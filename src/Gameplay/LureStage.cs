/*
 * Internal lure stages with implicit values: Wait 0, Cast 1, Retrieve 2.
 */
namespace Garsara.Gameplay
{
    internal enum LureStage
    {
        Wait,
        Cast,
        Retrieve
    }
}
