/*
 * Four outboard classes with implicit values, running from JonBoat as 0 to Elite as 3.
 */
namespace Garsara.Items
{
    public enum OutboardClass
    {
        JonBoat,
        Standard,
        Tournament,
        Elite
    }
}
