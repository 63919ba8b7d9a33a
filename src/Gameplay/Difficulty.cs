/*
 * Three difficulty levels with implicit values: Regional 0, State 1, Professional 2.
 */
namespace Garsara.Gameplay
{
    public enum Difficulty
    {
        Regional,
        State,
        Professional
    }
}
