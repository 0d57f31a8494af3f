/*
 * Four flashlight beam sizes, numbered 0 to 3 in declaration order.
 */
namespace ZoomControlWPF
{
    public enum BEAM_SIZE
    {
        SMALL,
        MEDIUM,
        LARGE,
        EXTRALARGE
    }
}
