using System;
using System.Windows;
using System.Windows.Threading;

namespace ZoomControlWPF.Utilities
{
    public static class FocusHelper
    {
        /// <summary>
        /// Gives the element the keyboard focus once the dispatcher has done its pending layout,
        /// since a window that is still loading does not take the focus yet.
        /// </summary>
        public static void Focus(UIElement element)
        {
            element.Dispatcher.BeginInvoke(DispatcherPriority.Input, new Action(() => element.Focus()));
        }
    }
}
