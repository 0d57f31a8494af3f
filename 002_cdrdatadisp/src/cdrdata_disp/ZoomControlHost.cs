#pragma warning disable 1591

using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;
using Microsoft.VisualC;

using ZoomControlWPF;

/// <summary>
/// Regular managed class
/// </summary>
unsafe class CManagedData
{
    //**********************************************************//
    // Constructor
    //**********************************************************//

    public CManagedData(ValueType ptrZoomCtrl)
    {
        m_ptrZoomCtrl = ptrZoomCtrl;
        // Starts unsuppressed so brightness and contrast changes are reported until a caller sets
        // the guard.
        m_bSuppressBrightnessContrastChangedEvent = false;         // Set event guard to false by default
    }

    //**********************************************************// 
    // Class members
    //**********************************************************// 
    public HwndSource m_HwndSource;
    public ZoomControlWPF.ZoomControl m_ZoomControlWPF;
    public bool m_bSuppressBrightnessContrastChangedEvent;
    private ValueType m_ptrZoomCtrl;

    public void OnPreviewMouseButtonEvent(
        object sender,
        System.Windows.Input.MouseButtonEventArgs e)
    {
    }

    //**********************************************************//
    // Event handlers: each hands its change on to the native control
    //**********************************************************//

    private CZoomImageCtrl* ZoomCtrl
    {
        get { return (CZoomImageCtrl*)((IntPtr)m_ptrZoomCtrl).ToPointer(); }
    }

    public void OnZoomScaleChangedEvent(object sender, double newScale)
    {
        CZoomImageCtrl.FireZoomScaleChanged(ZoomCtrl, newScale);
    }

    public void OnTranslateChangedEvent(object sender, double newX, double newY)
    {
        CZoomImageCtrl.FireTranslateChanged(ZoomCtrl, newX, newY);
    }

    public void OnBrightnessContrastChangedEvent(object sender, double newBrightness, double newContrast)
    {
        // While the guard is set the change came from the native side and is not reported back.
        if (!m_bSuppressBrightnessContrastChangedEvent)
        {
            CZoomImageCtrl.FireBrightnessContrastChanged(ZoomCtrl, newBrightness, newContrast);
        }
    }

    public void OnMeasurePixelValue(object sender, double x, double y, System.Windows.Media.Color color)
    {
        // The native side takes the colour as a COLORREF (0x00BBGGRR).
        CZoomImageCtrl.FirePixelValue(ZoomCtrl, x, y, color.R | (color.G << 8) | (color.B << 16));
    }

    public void OnMeasurementsPropertyChangedEvent(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        CZoomImageCtrl.FireMeasurementsChanged(ZoomCtrl, ((ZoomControlWPF.Measurement.MeasurementData)sender).TotalDistance);
    }

    public void OnImageChangedEvent(object sender, CDRDATADBLib.ICDRImage image)
    {
        CZoomImageCtrl.FireImageChanged(ZoomCtrl, image);
    }

    public void OnMouseModeChangedEvent(object sender, MOUSE_MODE mode)
    {
        CZoomImageCtrl.FireMouseModeChanged(ZoomCtrl, (int)mode);
    }

    public void OnImageSavedEvent(object sender, bool wasImageSaved)
    {
        CZoomImageCtrl.FireImageSaved(ZoomCtrl, wasImageSaved);
    }

    public void OnPropertyChangedEvent(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        CZoomImageCtrl.FirePropertyChanged(ZoomCtrl, e.PropertyName);
    }

    public void OnUserProfilesPropertyChangedEvent(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        CZoomImageCtrl.FireUserProfilesChanged(ZoomCtrl, e.PropertyName);
    }
}

/// <summary>
/// Regular managed class
/// </summary>
class CManagedDataExposureMeter
{
    // Instance members
    public HwndSource m_HwndSource;
    public ZoomControlWPF.ExposureMeter.ExposureMeterCtrl m_ExposureMeterControlWPF;
}

unsafe internal partial class Module1
{
    /// <summary>
    /// Return the managed data held by a CZoomImageCtrl
    /// </summary>
    private static CManagedData ManagedData(CZoomImageCtrl* pZoomCtrl)
    {
        // The native control stores a GCHandle slot at byte offset 0x1e8; this offset must match
        // the native class layout or the wrong memory is read as a handle.
        return Module1.GetManagedData(&pZoomCtrl->m_ManagedData);
    }

    /// <summary>
    /// Create the WPF Zoom control in a child window of the native control, hook its events and
    /// pair it with the mini zoom shown in the window hWndMiniZoom
    /// </summary>
    static internal void CreateZoomControl(CZoomImageCtrl* pZoomCtrl, int hWndParent, int hWndMiniZoom)
    {
        // The GCHandle slots are allocated once; DestroyZoomControl only clears their targets.
        Module1.AllocSlot((int*)&pZoomCtrl->m_ManagedData);
        Module1.AllocSlot((int*)&pZoomCtrl->m_MiniZoomWnd);
        Module1.AssignManagedData(&pZoomCtrl->m_ManagedData, new CManagedData(new IntPtr(pZoomCtrl)));

        CManagedData data = ManagedData(pZoomCtrl);
        data.m_ZoomControlWPF = new ZoomControlWPF.ZoomControl();
        data.m_HwndSource = Module1.CreateHwndSource(hWndParent, data.m_ZoomControlWPF);
        // The native control sizes and shows the hosted window through this handle
        pZoomCtrl->m_hWndZoomControl = data.m_HwndSource.Handle.ToInt32();

        // The same handlers that DestroyZoomControl removes
        data.m_ZoomControlWPF.PreviewMouseDown += data.OnPreviewMouseButtonEvent;
        data.m_ZoomControlWPF.ZoomScaleChanged += data.OnZoomScaleChangedEvent;
        data.m_ZoomControlWPF.TranslateChanged += data.OnTranslateChangedEvent;
        data.m_ZoomControlWPF.BrightnessContrastChanged += data.OnBrightnessContrastChangedEvent;
        data.m_ZoomControlWPF.MeasurePixelEvent += data.OnMeasurePixelValue;
        data.m_ZoomControlWPF.Measurements.PropertyChanged += data.OnMeasurementsPropertyChangedEvent;
        data.m_ZoomControlWPF.ImageChanged += data.OnImageChangedEvent;
        data.m_ZoomControlWPF.MouseModeChanged += data.OnMouseModeChangedEvent;
        data.m_ZoomControlWPF.ImageSaved += data.OnImageSavedEvent;
        data.m_ZoomControlWPF.PropertyChanged += data.OnPropertyChangedEvent;
        if (data.m_ZoomControlWPF.UserProfiles != null)
        {
            data.m_ZoomControlWPF.UserProfiles.PropertyChanged += data.OnUserProfilesPropertyChangedEvent;
        }

        // The overview: its own ZoomControl, following the main one
        ZoomControlWPF.ZoomControl miniZoom = new ZoomControlWPF.ZoomControl();
        Module1.CreateHwndSource(hWndMiniZoom, miniZoom);
        Module1.AssignMiniZoomWnd(&pZoomCtrl->m_MiniZoomWnd, new MiniZoomWnd(data.m_ZoomControlWPF, miniZoom));
    }

    /// <summary>
    /// Host a visual in a new child window that fills the parent's client area
    /// </summary>
    private static HwndSource CreateHwndSource(int hWndParent, System.Windows.Media.Visual rootVisual)
    {
        // RECT is left, top, right, bottom; a client rect starts at 0,0
        int* rect = stackalloc int[4];
        Module1.GetClientRect(new IntPtr(hWndParent), rect);

        HwndSourceParameters parameters = new HwndSourceParameters("ZoomControlWPF", rect[2], rect[3]);
        parameters.ParentWindow = new IntPtr(hWndParent);
        parameters.WindowStyle = 0x50000000;   // WS_CHILD | WS_VISIBLE
        HwndSource source = new HwndSource(parameters);
        source.RootVisual = rootVisual;
        return source;
    }

    /// <summary>
    /// Close the WPF Zoom control and free all associated resources
    /// </summary>
    static internal void DestroyZoomControl(CZoomImageCtrl* pZoomCtrl)
    {
        // If a WPF control was previously created, close it and free all
        // associated resources
        if (ManagedData(pZoomCtrl).m_ZoomControlWPF != null)
        {
            // Handlers are removed with new delegates built on the same target and method;
            // delegate equality matches these, so the subscriptions really are dropped.
            ManagedData(pZoomCtrl).m_ZoomControlWPF.PreviewMouseDown -= new System.Windows.Input.MouseButtonEventHandler(ManagedData(pZoomCtrl).OnPreviewMouseButtonEvent);
            
            // Remove the handler from the WPF zoom control's ZoomScaleChanged event
            ManagedData(pZoomCtrl).m_ZoomControlWPF.ZoomScaleChanged -= new ZoomControlWPF.ZoomControl.ZoomScaleChangedHandler(ManagedData(pZoomCtrl).OnZoomScaleChangedEvent);

            // Remove the handler from the WPF zoom control's TranslateChanged event
            ManagedData(pZoomCtrl).m_ZoomControlWPF.TranslateChanged -= new ZoomControlWPF.ZoomControl.TranslateChangedHandler(ManagedData(pZoomCtrl).OnTranslateChangedEvent);

            // Remove the handler from the WPF zoom control's BrightnessContrastChanged event
            ManagedData(pZoomCtrl).m_ZoomControlWPF.BrightnessContrastChanged -= new ZoomControlWPF.ZoomControl.BrightnessContrastChangedHandler(ManagedData(pZoomCtrl).OnBrightnessContrastChangedEvent);

            // Remove the handler from the WPF zoom control's MeasurePixelEvent event
            ManagedData(pZoomCtrl).m_ZoomControlWPF.MeasurePixelEvent -= new ZoomControlWPF.ZoomControl.MeasurePixelHandler(ManagedData(pZoomCtrl).OnMeasurePixelValue);

            // Remove the handler from the ZoomControl's underlying Measurements' PropertyChanged event
            ManagedData(pZoomCtrl).m_ZoomControlWPF.Measurements.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(ManagedData(pZoomCtrl).OnMeasurementsPropertyChangedEvent);

            // Remove the handler from the ZoomControl's image change event
            ManagedData(pZoomCtrl).m_ZoomControlWPF.ImageChanged -= new ZoomControlWPF.ZoomControl.ImageChangedHandler(ManagedData(pZoomCtrl).OnImageChangedEvent);

            // Remove the handler from the ZoomControl's MouseModeChanged event
            ManagedData(pZoomCtrl).m_ZoomControlWPF.MouseModeChanged -= new ZoomControlWPF.ZoomControl.MouseModeChangedHandler(ManagedData(pZoomCtrl).OnMouseModeChangedEvent);

            // Remove the handler from the ZoomControl's ImageSaved event
            ManagedData(pZoomCtrl).m_ZoomControlWPF.ImageSaved -= new ZoomControlWPF.ZoomControl.ImageSavedHandler(ManagedData(pZoomCtrl).OnImageSavedEvent);

            // Remove the handler from the ZoomControl's PropertyChanged event
            ManagedData(pZoomCtrl).m_ZoomControlWPF.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(ManagedData(pZoomCtrl).OnPropertyChangedEvent);

            // UserProfiles can be null, unlike the other event sources here, so its handler is
            // detached only when it exists.
            if (ManagedData(pZoomCtrl).m_ZoomControlWPF.UserProfiles != null)
            {
                ManagedData(pZoomCtrl).m_ZoomControlWPF.UserProfiles.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(ManagedData(pZoomCtrl).OnUserProfilesPropertyChangedEvent);
            }

            // Dispose runs only after every handler above is detached, so nothing from this object
            // can call back into native code while it is being torn down.
            ManagedData(pZoomCtrl).m_ZoomControlWPF.Dispose();
        }

        // Free the previous instance
        ManagedData(pZoomCtrl).m_ZoomControlWPF = null;

        ManagedData(pZoomCtrl).m_HwndSource = null;

        // Clears the GCHandle target but keeps the handle slot at offset 0x1e8 allocated; later
        // ManagedData calls then return null, so callers that read members straight through it
        // would throw after teardown.
        Module1.AssignManagedData(&pZoomCtrl->m_ManagedData, null);
        pZoomCtrl->m_hWndZoomControl = 0;

        // Release GDI objects, etc.
        GCHandle miniZoomHandle = GCHandle.FromIntPtr(new IntPtr(*(int*)&pZoomCtrl->m_MiniZoomWnd));
        ((MiniZoomWnd)miniZoomHandle.Target).FreeResources();
        // Clearing the target releases the mini zoom window to the collector only after
        // FreeResources has already run on it.
        Module1.AssignMiniZoomWnd(&pZoomCtrl->m_MiniZoomWnd, null);

        // Two collections around WaitForPendingFinalizers let objects freed by the detached
        // control and its finalizers be reclaimed before native code continues.
        GC.Collect();
        GC.Collect();
        GC.WaitForPendingFinalizers();
    }

    static internal void InitializeAnnotations(CZoomImageCtrl* pZoomCtrl)
    {
        try
        {
            // Errors from annotation setup are shown to the user rather than let through to the
            // native caller.
            ManagedHandleRef* managedData = &pZoomCtrl->m_ManagedData;
            if (Module1.GetManagedData(managedData).m_ZoomControlWPF != null)
            {
                Module1.GetManagedData(managedData).m_ZoomControlWPF.InitializeAnnotations();
            }
        }
        catch (Exception ex)
        {
            // Display error message
            MessageBox.Show(ex.ToString()); 
        }
    }

    /// <summary>
    /// Load the image of a dispatch wrapper into the WPF Zoom control
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    static internal bool LoadCDRImage(CZoomImageCtrl* pZoomCtrl, cdrdata_disp.ICDRImage* pImage)
    {
        bool value = false;
        if (ManagedData(pZoomCtrl).m_ZoomControlWPF != null && Module1.IsDispatchValid((COleDispatchDriver*)pImage))
        {
            value = ManagedData(pZoomCtrl).m_ZoomControlWPF.LoadCDRImage(Marshal.GetObjectForIUnknown(new IntPtr(((COleDispatchDriver*)pImage)->m_lpDispatch)));
        }
        return value;
    }

    static internal void ResetCalibration(CZoomImageCtrl* pZoomCtrl)
    {
        if (ManagedData(pZoomCtrl).m_ZoomControlWPF != null)
        {
            ManagedData(pZoomCtrl).m_ZoomControlWPF.ResetCalibration();
        }
    }

    static internal void ToggleFlipHorizontal(CZoomImageCtrl* pZoomCtrl)
    {
        if (ManagedData(pZoomCtrl).m_ZoomControlWPF != null)
        {
            // Each call inverts the current state, so two calls return the image to its original
            // orientation.
            ManagedData(pZoomCtrl).m_ZoomControlWPF.FlipHorizontal = !ManagedData(pZoomCtrl).m_ZoomControlWPF.FlipHorizontal;
        }
    }

    static internal void SetSeriesFlipped(CZoomImageCtrl* pZoomCtrl, [MarshalAs(UnmanagedType.U1)] bool bVal)
    {
        if (ManagedData(pZoomCtrl).m_ZoomControlWPF != null)
        {
            ManagedData(pZoomCtrl).m_ZoomControlWPF.SeriesFlipped = bVal;
        }
    }

    static internal void ReleaseNoteList(cdrdata_disp.ICDRNoteList* pNoteList)
    {
        Module1.ReleaseDispatch((COleDispatchDriver*)pNoteList);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    static internal bool GetAnnotationsMode(CZoomImageCtrl* pZoomCtrl)
    {
        // Returns false when no WPF control exists, so callers cannot tell "no control" from
        // "annotations off".
        bool value = false;
        if (ManagedData(pZoomCtrl).m_ZoomControlWPF != null)
        {
            value = ManagedData(pZoomCtrl).m_ZoomControlWPF.AnnotationsModeVisibility;
        }
        return value;
    }

    static internal void SetAnnotationsMode(CZoomImageCtrl* pZoomCtrl, [MarshalAs(UnmanagedType.U1)] bool AnnotationsMode)
    {
        if (ManagedData(pZoomCtrl).m_ZoomControlWPF != null)
        {
            ManagedData(pZoomCtrl).m_ZoomControlWPF.AnnotationsModeVisibility = AnnotationsMode;
        }
    }

    static internal void SetAnnotationsPenWidth(CZoomImageCtrl* pZoomCtrl, int penWidth)
    {
        // Convert passed value into one used by WPF Skywriter
        if (ManagedData(pZoomCtrl).m_ZoomControlWPF != null)
        {
            // Only 4, 6 and 8 map to a brush size; any other width leaves the current pen width
            // unchanged. For example 6 selects PAINT_MEDIUM.
            switch (penWidth)
            {
                case 4:
                    ManagedData(pZoomCtrl).m_ZoomControlWPF.AnnotationsPenWidth = PAINTBRUSH_SIZE.PAINT_SMALL;
                    break;
                case 6:
                    ManagedData(pZoomCtrl).m_ZoomControlWPF.AnnotationsPenWidth = PAINTBRUSH_SIZE.PAINT_MEDIUM;
                    break;
                case 8:
                    ManagedData(pZoomCtrl).m_ZoomControlWPF.AnnotationsPenWidth = PAINTBRUSH_SIZE.PAINT_BIG;
                    break;
            }
        }
    }

    static internal void EraseAnnotations(CZoomImageCtrl* pZoomCtrl)
    {
        if (ManagedData(pZoomCtrl).m_ZoomControlWPF != null)
        {
            ManagedData(pZoomCtrl).m_ZoomControlWPF.EraseAnnotationsPicture();
        }
    }

    static internal void SetAnnotationsColor(CZoomImageCtrl* pZoomCtrl, int skywriterPaintColor)
    {
        if (ManagedData(pZoomCtrl).m_ZoomControlWPF != null)
        {
            // The color value is passed through unchanged; no range check is done here.
            ManagedData(pZoomCtrl).m_ZoomControlWPF.AnnotationsColor = skywriterPaintColor;
        }
    }

    /// <summary>
    /// Display the change list dialog of the WPF Zoom control
    /// </summary>
    static internal void DisplayChangeList(CZoomImageCtrl* pZoomCtrl)
    {
        if (ManagedData(pZoomCtrl).m_ZoomControlWPF != null)
        {
            ManagedData(pZoomCtrl).m_ZoomControlWPF.DisplayChangeListDlg();
        }
    }

    /// <summary>
    /// Display the list of all notes of the WPF Zoom control
    /// </summary>
    static internal void DisplayListAllNotes(CZoomImageCtrl* pZoomCtrl)
    {
        if (ManagedData(pZoomCtrl).m_ZoomControlWPF != null)
        {
            ManagedData(pZoomCtrl).m_ZoomControlWPF.DisplayListAllNotesDlg();
        }
    }

    static internal int GlobalNote(CZoomImageCtrl* pZoomCtrl)
    {
        if (ManagedData(pZoomCtrl).m_ZoomControlWPF != null)
        {
            ManagedData(pZoomCtrl).m_ZoomControlWPF.GlobalNoteWPF();
        }
        // Always returns 0, whether or not a control exists.
        return 0;
    }

    #region ClassMethods

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsDispatchValid(COleDispatchDriver* disp)
    {
        // A dispatch driver is treated as valid when its IDispatch pointer is nonzero.
        return disp->m_lpDispatch != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool LoadBSTRString(ATL.CComBSTR* pBstr, uint nID)
    {
        // Any earlier string is freed first so reloading into the same CComBSTR does not leak it.
        Module1.SysFreeString(pBstr->m_str);

        pBstr->m_str = null;
        // The resource image holds a 16-bit length followed by the characters; for example a
        // length of 5 copies 5 UTF-16 characters.
        ATL.ATLSTRINGRESOURCEIMAGE* image = Module1.AtlGetStringResourceImage(nID);
        if (image != null)
        {
            pBstr->m_str = Module1.SysAllocStringLen(&image->achString, image->nLength);
        }
        // False when the resource is missing, and the BSTR is then left null.
        return pBstr->m_str != null;
    }

    [DllImport("oleaut32.dll")]
    internal static extern char* SysAllocStringLen(char* strIn, uint ui);

    [DllImport("oleaut32.dll")]
    internal static extern void SysFreeString(char* bstrString);

    [DllImport("user32.dll")]
    private static extern int GetClientRect(IntPtr hWnd, int* lpRect);

    /// <summary>
    /// Give an empty GCHandle slot (a 32-bit int) a handle with no target
    /// </summary>
    private static void AllocSlot(int* slot)
    {
        if (*slot == 0)
        {
            *slot = GCHandle.ToIntPtr(GCHandle.Alloc(null)).ToInt32();
        }
    }

    [DebuggerStepThrough]
    internal static MiniZoomHandleRef* AssignMiniZoomWnd(MiniZoomHandleRef* slot, MiniZoomWnd value)
    {
        // The handle value is read as a 32-bit int, so this layout assumes a 32-bit process.
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*((int*)slot)));
        handle.Target = value;
        return slot;
    }

    /// <summary>
    /// Return a CZoomImagectrl's managed data
    /// </summary>
    internal static CManagedData GetManagedData(ManagedHandleRef* slot)
    {
        // Throws InvalidCastException if the slot holds something other than CManagedData; a
        // cleared slot yields null.
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*((int*)slot)));
        return (CManagedData)handle.Target;
    }

    [DebuggerStepThrough]
    internal static ManagedHandleRef* AssignManagedData(ManagedHandleRef* slot, CManagedData value)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*((int*)slot)));
        handle.Target = value;
        return slot;
    }

    #endregion
}

namespace cdrdata_disp
{
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 8), DebugInfoInPDB, MiscellaneousBits(64)]
    internal struct ICDRImage
    {
        // Methods
        [SpecialName]
        public static unsafe void Copy(
            ICDRImage* image,
            ICDRImage* source)
        {
            Module1.CopyDispatchDriver((COleDispatchDriver*) image, (COleDispatchDriver*) source);
        }

        [SpecialName]
        public static unsafe void Destroy(ICDRImage* image)
        {
            Module1.ReleaseDispatch((COleDispatchDriver*)image);
        }
    }
}

/// <summary>
/// GCHandle slot of the native control holding its CManagedData (a 32-bit handle)
/// </summary>
[NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 4), DebugInfoInPDB, MiscellaneousBits(64)]
internal struct ManagedHandleRef
{
}

/// <summary>
/// GCHandle slot of the native control holding its MiniZoomWnd (a 32-bit handle)
/// </summary>
[NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 4), DebugInfoInPDB, MiscellaneousBits(64)]
internal struct MiniZoomHandleRef
{
}

[NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 4), DebugInfoInPDB, MiscellaneousBits(64)]
internal struct SlotHandle
{
    // Methods
    [SpecialName]
    public static unsafe void Copy(SlotHandle* slot, SlotHandle* source)
    {
        Module1.CopyGCRoot(slot, source);
    }

    [SpecialName]
    public static unsafe void Destroy(SlotHandle* slot)
    {
        Module1.DestroyGCRoot(slot);
    }
}

#pragma warning restore 1591
