/*
 * A plain value struct holding two 16-bit thresholds, two 32-bit positions and a reset flag, with
 * every field public and no logic.
 */
using System;

namespace ZoomControlWPF
{
    public struct CONTRAST_BRIGHTNESS_DATA
    {
        public Int16 lowThresh;
        public Int16 highThresh;
        public Int32 cpos;
        public Int32 bpos;
        public Boolean reset;
    }

}
