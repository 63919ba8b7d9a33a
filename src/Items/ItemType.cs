/*
 * Seven item kinds, numbered implicitly from Rod as 0 through Outboard as 6.
 */
namespace Garsara.Items
{
    public enum ItemType
    {
        Rod,
        Reel,
        Lure,
        Hull,
        Line,
        TrollingMotor,
        Outboard
    }
}
