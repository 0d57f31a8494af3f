/*
 * Flashlight states: undefined is -1, sizes 0 to 3, then suspended and off.
 */
namespace ZoomControlWPF
{
    public enum FLASHLIGHT_MODE
    {
        FLASLIGHT_UNDEFINED = -1,
        FLASLIGHT_SMALL,
        FLASLIGHT_MEDIUM,
        FLASLIGHT_LARGE,
        FLASLIGHT_EXTRALARGE,
        FLASLIGHT_SUSPENDED,
        FLASLIGHT_OFF
    }
}
