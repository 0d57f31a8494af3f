using System;
using System.Runtime.InteropServices;

namespace ZoomControlWPF
{
    /// <summary>
    /// Win32 colour picker declarations. The struct is passed by ref, so its layout must match the
    /// native CHOOSECOLOR structure.
    /// </summary>
    class CHOOSECOLORWPF
    {
        [DllImport("comdlg32.dll")]
        public static extern int ChooseColorA(ref CHOOSECOLORWPF.CHOOSECOLOR pChoosecolor);

        [DllImport("user32.dll")]
        public static extern int GetDesktopWindow();

        /// <summary>
        /// Fields are marshalled in declaration order and must not be reordered.
        /// </summary>
        public struct CHOOSECOLOR
        {
            public int lStructSize;
            public int hwndOwner;
            public int hInstance;
            public int rgbResult;
            public IntPtr lpCustColors;
            public int Flags;
            public int lCustData;
            public int lpfnHook;
            public int lpTemplateName;
        }

    }
}
