/*
 * Paint brush sizes with the explicit values 4, 6 and 8.
 */
namespace ZoomControlWPF
{
    public enum PAINTBRUSH_SIZE
    {
        PAINT_SMALL = 4,
        PAINT_MEDIUM = 6,
        PAINT_BIG = 8
    }
}
