/*
 * Three axis names, x, y and z, which take the implicit values 0, 1 and 2.
 */
namespace Garsara.FishingRod
{
    public enum Axis
    {
        x,
        y,
        z
    }
}
