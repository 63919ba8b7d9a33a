/*
 * Names two sound categories, Environmental (value 0) and GameFX (value 1).
 */
namespace Garsara.Audio
{
    public enum SoundType
    {
        Environmental,
        GameFX
    }
}
