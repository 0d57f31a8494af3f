/*
 * Flashlight effects numbered from 0; FlashlightOperationToBool compares these numbers with
 * parameters.
 */
namespace ZoomControlWPF
{
    public enum FLASHLIGHT_OPERATION
    {
        FLASHLIGHT_MAXCONTRAST,  // = 0
        FLASHLIGHT_POSITIVE,
        FLASHLIGHT_EMBOSS,
        FLASHLIGHT_COLORIZE,
        FLASHLIGHT_MAPPING,
        FLASHLIGHT_MAGNIFY
    }
}
