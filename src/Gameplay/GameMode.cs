/*
 * Three game modes with implicit values: Practice 0, Tournament 1, Classic 2.
 */
namespace Garsara.Gameplay
{
    public enum GameMode
    {
        Practice,
        Tournament,
        Classic
    }
}
