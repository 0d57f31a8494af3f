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
        public static extern IntPtr GetDesktopWindow();

        /// <summary>
        /// Fields are marshalled in declaration order and must not be reordered. Handles and
        /// pointers are IntPtr, so the layout fits a 32-bit and a 64-bit process.
        /// </summary>
        public struct CHOOSECOLOR
        {
            public int lStructSize;
            public IntPtr hwndOwner;
            public IntPtr hInstance;
            public int rgbResult;
            public IntPtr lpCustColors;
            public int Flags;
            public IntPtr lCustData;
            public IntPtr lpfnHook;
            public IntPtr lpTemplateName;
        }

    }
}
