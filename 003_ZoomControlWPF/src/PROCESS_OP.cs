/*
 * Image operation codes with explicit values in blocks of ten: enhancement 11–15, orientation
 * 20–25, contrast and brightness 30–32, modification 40–43, step adjustments 50–53, colorize
 * 60–62, flashlight 70–73, zoom 80–83 and refresh 90.
 */
namespace ZoomControlWPF
{
    public enum PROCESS_OP
    {
        POSITIVE_OP = 11,

        SHARPEN_OP = 12,

        SPOT_REMOVE_OP = 13,

        EQUALIZE_OP = 14,

        EMBOSS_OP = 15,

        // Image orientation Options
        REORIENT_NORMAL_OP = 20,

        FLIP_LEFT_RIGHT_OP = 21,

        FLIP_UP_DOWN_OP = 22,

        ROTATE_180_OP = 23,

        ROTATE_270_OP = 24,

        ROTATE_90_OP = 25,

        // Contrast/Brightness Options
        CONTRAST_BRIGHTNESS_OP = 30,

        MAX_CONTRAST_OP = 31,

        CONTRAST_BRIGHTNESS_NORMAL_OP = 32,

        // Image Modification Options
        REVEALER_OP = 40,

        SUBTRACT_IMAGE_OP = 41,

        STRETCH_OR_SHRINK_OP = 42,

        PERFECT_SHOT_OP = 43,

        /// <summary>
        /// These four step codes form their own block of fifty, separate from the thirties contrast
        /// options.
        /// </summary>
        CONTRAST_UP = 50,

        CONTRAST_DOWN = 51,

        BRIGHTNESS_UP = 52,

        BRIGHTNESS_DOWN = 53,

        // Colorize Op
        COLORIZE = 60,

        UNDO_COLORIZE = 61,

        COLORIZE_OP = 62,

        // Flashlight Operations
        FLASHLIGHT_OP = 70,

        FLASHLIGHT_DOUBLE_OP = 71,

        FLASHLIGHT_HALVE_OP = 72,

        FLASHLIGHT_SUSPEND_OP = 73,

        // Zoom/Pan Ops
        ZOOM_MODE_OP = 80,

        ZOOM_IN_TWICE_OP = 81,

        ZOOM_OUT_TWICE_OP = 82,

        ZOOM_WINDOW_MODE_OP = 83,

        /// <summary>
        /// Sits alone at 90, outside every other block.
        /// </summary>
        REFRESH_OP = 90
    }
}
