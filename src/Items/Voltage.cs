/*
 * Three voltage choices with implicit values: Twelve 0, TwentyFour 1, ThirtySix 2.
 */
namespace Garsara.Items
{
    public enum Voltage
    {
        Twelve,
        TwentyFour,
        ThirtySix
    }
}
