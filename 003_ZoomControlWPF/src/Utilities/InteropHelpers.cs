using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;

namespace ZoomControlWPF.Utilities
{
    public static class InteropHelpers
    {
        [DllImport("user32.dll")]
        private static extern IntPtr GetAncestor(IntPtr hwnd, uint flags);

        private const uint GA_ROOT = 2;

        /// <summary>
        /// Makes the top-level window that shows the visual the owner of the window, so a dialog
        /// opened from a control hosted in a native window stays above that window and centres on it.
        /// </summary>
        public static void SetWindowOwnerToVisual(Window window, Visual visual)
        {
            HwndSource source = PresentationSource.FromVisual(visual) as HwndSource;
            if (source != null)
            {
                new WindowInteropHelper(window).Owner = GetAncestor(source.Handle, GA_ROOT);
            }
        }
    }
}
