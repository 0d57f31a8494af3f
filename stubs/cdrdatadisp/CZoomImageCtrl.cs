// Stands in for the native ActiveX control CZoomImageCtrl (a 32-bit MFC COleControl) that hosts the
// WPF ZoomControl through Module1: its window and container are not in the repository. It holds
// only the fields Module1 reads at their offsets and the events CManagedData fires to the container.
using System;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Explicit, Size = 0x1f0)]
internal unsafe struct CZoomImageCtrl
{
    /// <summary>Window of the HwndSource that hosts the ZoomControl, 0 when there is none</summary>
    [FieldOffset(0x1dc)] public int m_hWndZoomControl;

    /// <summary>GCHandle slot of the control's CManagedData</summary>
    [FieldOffset(0x1e8)] public ManagedHandleRef m_ManagedData;

    /// <summary>GCHandle slot of the control's MiniZoomWnd</summary>
    [FieldOffset(0x1ec)] public MiniZoomHandleRef m_MiniZoomWnd;

    /// <summary>The container's event sink: each event arrives with the control that fires it,
    /// its name and its parameters, as COleControl::FireEvent hands them on</summary>
    public static Action<IntPtr, string, object[]> Container;

    private static void FireEvent(CZoomImageCtrl* e, string name, params object[] args)
    {
        Container?.Invoke(new IntPtr(e), name, args);
    }

    public static void FireZoomScaleChanged(CZoomImageCtrl* e, double scale)
    {
        FireEvent(e, "ZoomScaleChanged", scale);
    }

    public static void FireTranslateChanged(CZoomImageCtrl* e, double x, double y)
    {
        FireEvent(e, "TranslateChanged", x, y);
    }

    public static void FireBrightnessContrastChanged(CZoomImageCtrl* e, double brightness, double contrast)
    {
        FireEvent(e, "BrightnessContrastChanged", brightness, contrast);
    }

    public static void FirePixelValue(CZoomImageCtrl* e, double x, double y, int color)
    {
        FireEvent(e, "PixelValue", x, y, color);
    }

    public static void FireMeasurementsChanged(CZoomImageCtrl* e, double totalDistance)
    {
        FireEvent(e, "MeasurementsChanged", totalDistance);
    }

    public static void FireImageChanged(CZoomImageCtrl* e, object image)
    {
        FireEvent(e, "ImageChanged", image);
    }

    public static void FireMouseModeChanged(CZoomImageCtrl* e, int mouseMode)
    {
        FireEvent(e, "MouseModeChanged", mouseMode);
    }

    public static void FireImageSaved(CZoomImageCtrl* e, bool wasImageSaved)
    {
        FireEvent(e, "ImageSaved", wasImageSaved);
    }

    public static void FirePropertyChanged(CZoomImageCtrl* e, string propertyName)
    {
        FireEvent(e, "PropertyChanged", propertyName);
    }

    public static void FireUserProfilesChanged(CZoomImageCtrl* e, string propertyName)
    {
        FireEvent(e, "UserProfilesChanged", propertyName);
    }
}
