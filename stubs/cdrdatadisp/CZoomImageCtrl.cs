// Stands in for the native ActiveX control CZoomImageCtrl (a 32-bit MFC COleControl) that hosts the
// WPF ZoomControl through Module1: its window and container are not in the repository. It holds
// only the fields Module1 reads at their offsets and the events CManagedData fires to the container.
using System;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Explicit, Size = 0x1f0)]
internal unsafe struct CZoomImageCtrl
{
    /// <summary>
    /// Window of the HwndSource that hosts the ZoomControl, 0 when there is none
    /// </summary>
    [FieldOffset(0x1dc)]
    public int m_hWndZoomControl;

    /// <summary>
    /// GCHandle slot of the control's CManagedData
    /// </summary>
    [FieldOffset(0x1e8)]
    public ManagedHandleRef m_ManagedData;

    /// <summary>
    /// GCHandle slot of the control's MiniZoomWnd
    /// </summary>
    [FieldOffset(0x1ec)]
    public MiniZoomHandleRef m_MiniZoomWnd;

    /// <summary>
    /// The container's event sink: each event arrives with the control that fires it,
    /// its name and its parameters, as COleControl::FireEvent hands them on
    /// </summary>
    public static Action<IntPtr, string, object[]> Container;

    private static void FireEvent(CZoomImageCtrl* control, string name, params object[] args)
    {
        Action<IntPtr, string, object[]> container = Container;
        if (container != null)
        {
            container.Invoke(new IntPtr(control), name, args);
        }
    }

    public static void FireZoomScaleChanged(CZoomImageCtrl* control, double scale)
    {
        FireEvent(control, "ZoomScaleChanged", scale);
    }

    public static void FireTranslateChanged(CZoomImageCtrl* control, double x, double y)
    {
        FireEvent(control, "TranslateChanged", x, y);
    }

    public static void FireBrightnessContrastChanged(CZoomImageCtrl* control, double brightness,
        double contrast)
    {
        FireEvent(control, "BrightnessContrastChanged", brightness, contrast);
    }

    public static void FirePixelValue(CZoomImageCtrl* control, double x, double y, int color)
    {
        FireEvent(control, "PixelValue", x, y, color);
    }

    public static void FireMeasurementsChanged(CZoomImageCtrl* control, double totalDistance)
    {
        FireEvent(control, "MeasurementsChanged", totalDistance);
    }

    public static void FireImageChanged(CZoomImageCtrl* control, object image)
    {
        FireEvent(control, "ImageChanged", image);
    }

    public static void FireMouseModeChanged(CZoomImageCtrl* control, int mouseMode)
    {
        FireEvent(control, "MouseModeChanged", mouseMode);
    }

    public static void FireImageSaved(CZoomImageCtrl* control, bool wasImageSaved)
    {
        FireEvent(control, "ImageSaved", wasImageSaved);
    }

    public static void FirePropertyChanged(CZoomImageCtrl* control, string propertyName)
    {
        FireEvent(control, "PropertyChanged", propertyName);
    }

    public static void FireUserProfilesChanged(CZoomImageCtrl* control, string propertyName)
    {
        FireEvent(control, "UserProfilesChanged", propertyName);
    }
}
