/*
 * Mouse interaction modes with implicit numbering from 0, NONE first; inserting a member shifts
 * the value of every later member, which changes any stored or compared integer.
 */
namespace ZoomControlWPF
{
    public enum MOUSE_MODE
    {
        MOUSE_MODE_NONE,    /* default mode is NONE */
        MOUSE_MODE_ZOOM,
        MOUSE_MODE_MEASURE_MULTI,
        MOUSE_MODE_MEASURE_SINGLE,
        MOUSE_MODE_MEASURE_ANGLE,
        MOUSE_MODE_MEASURE_CALIB,
        MOUSE_MODE_DENSITY_HORIZ,
        MOUSE_MODE_DENSITY_VERT,
        MOUSE_MODE_DENSITY_LINE,
        MOUSE_MODE_NOTES,
        MOUSE_MODE_PAN,
        MOUSE_MODE_PAINTBRUSH,
        MOUSE_MODE_ZOOM_WINDOW,
        MOUSE_MODE_FLASHLIGHT,
        MOUSE_MODE_CROP,
        MOUSE_MODE_CONTRAST,
        MOUSE_MODE_SHARPEN,
        MOUSE_MODE_HIGHLIGHT
    }
}
