using CDRDATADBLib;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

/// <summary>Mini zoom, a component to provide a mini view of an image.
/// Demonstrate the unusual use of the ZoomControl WPF component.
/// </summary>
partial class MiniZoomWnd : IDisposable
{
    ZoomControlWPF.ZoomControl m_MainZoomCtrlWPF = null;
    ZoomControlWPF.ZoomControl m_MiniZoomCtrlWPF = null;


    /// <summary>Constructor.
    /// Point the mini zoom to the main zoom control to synchronize with main view.
    /// </summary>
    public MiniZoomWnd(ZoomControlWPF.ZoomControl zcMain, ZoomControlWPF.ZoomControl zcMini)
    {
        // Any exception here is only printed to debug output, so a failed setup leaves the object
        // half wired and nothing is thrown to the caller.
        try
        {
            m_MainZoomCtrlWPF = zcMain;
            m_MiniZoomCtrlWPF = zcMini;

            // Both controls are needed; with either one null no handlers are attached and the
            // overview stays empty.
            if (zcMain != null && zcMini != null)
            {
                // Map events
                m_MainZoomCtrlWPF.ImageLoaded += OnImageLoadedEvent;
                m_MainZoomCtrlWPF.ImageChanged += OnImageChangedEvent;
                m_MainZoomCtrlWPF.ZoomScaleChanged += OnZoomScaleChangedEvent;
                m_MainZoomCtrlWPF.TranslateChanged += OnTranslateChangedEvent;
                m_MainZoomCtrlWPF.BrightnessContrastChanged += OnBrightnessContrastChangedEvent;
                m_MainZoomCtrlWPF.ColorizeChanged += OnColorizeChangedEvent;
                m_MainZoomCtrlWPF.NegativeChanged += OnNegativeChangedEvent;
                m_MainZoomCtrlWPF.LayoutUpdated += OnLayoutUpdatedEvent;

                // UI Events
                m_MiniZoomCtrlWPF.PreviewMouseLeftButtonDown += OnMouseLeftButtonDown;
                m_MiniZoomCtrlWPF.PreviewMouseLeftButtonUp += OnMouseLeftButtonUp;
                m_MiniZoomCtrlWPF.PreviewMouseMove += OnMouseMove;
                m_MiniZoomCtrlWPF.PreviewMouseWheel += OnMouseWheel;

                // Various state corrections
                m_MiniZoomCtrlWPF.ContextMenu = null;
                m_MiniZoomCtrlWPF.ShowMiniZoomRect = true;
                m_MiniZoomCtrlWPF.Notes = false;
                m_MiniZoomCtrlWPF.ShowTicks = false;
                m_MiniZoomCtrlWPF.ShowGrid = false;
                // With no mouse mode the mini control has no tool of its own; clicks only move the
                // main view's visible area.
                m_MiniZoomCtrlWPF.MouseMode = ZoomControlWPF.MOUSE_MODE.MOUSE_MODE_NONE;
                m_MiniZoomCtrlWPF.UserProfiles = null;

                // Keep this last in the methods so that the loaded state is recorded
                CopyImage();
            }
        }
        catch (Exception exc)
        {
            System.Diagnostics.Debug.Print(exc.ToString());
        }
    }


    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }


    /// <summary>
    /// Only event handlers and the mini control are released, so the disposing-false path has
    /// nothing to do.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            FreeResources();
        }
    }


    /// <summary>Remove all event handlers
    /// </summary>
    public void FreeResources()
    {
        try
        {
            // Unhooking from the main control removes its references to this object. Only the mini
            // control is disposed; the main one is left to its owner.
            if (m_MainZoomCtrlWPF != null && m_MiniZoomCtrlWPF != null)
            {
                m_MainZoomCtrlWPF.ImageLoaded -= OnImageLoadedEvent;
                m_MainZoomCtrlWPF.ImageChanged -= OnImageChangedEvent;
                m_MainZoomCtrlWPF.ZoomScaleChanged -= OnZoomScaleChangedEvent;
                m_MainZoomCtrlWPF.TranslateChanged -= OnTranslateChangedEvent;
                m_MainZoomCtrlWPF.BrightnessContrastChanged -= OnBrightnessContrastChangedEvent;
                m_MainZoomCtrlWPF.ColorizeChanged -= OnColorizeChangedEvent;
                m_MainZoomCtrlWPF.NegativeChanged -= OnNegativeChangedEvent;
                m_MainZoomCtrlWPF.LayoutUpdated -= OnLayoutUpdatedEvent;

                m_MiniZoomCtrlWPF.PreviewMouseLeftButtonDown -= OnMouseLeftButtonDown;
                m_MiniZoomCtrlWPF.PreviewMouseLeftButtonUp -= OnMouseLeftButtonUp;
                m_MiniZoomCtrlWPF.PreviewMouseMove -= OnMouseMove;
                m_MiniZoomCtrlWPF.PreviewMouseWheel -= OnMouseWheel;

                ((IDisposable)m_MiniZoomCtrlWPF).Dispose();
            }

            // Later events that still arrive see null fields and return early. A second call finds
            // both null and skips the unhooking.
            m_MainZoomCtrlWPF = null;
            m_MiniZoomCtrlWPF = null;
        }
        catch (Exception exc)
        {
            System.Diagnostics.Debug.Print(exc.ToString());
        }
    }


    /// <summary>Interrupt OnImageLoadedEvent in the main view to update the mini view.
    /// </summary>
    protected void OnImageLoadedEvent(object sender, ICDRImage newImage)
    {
        // Various state corrections
        if (null != m_MiniZoomCtrlWPF)
        {
            m_MiniZoomCtrlWPF.ContextMenu = null;
            m_MiniZoomCtrlWPF.ShowMiniZoomRect = true;
            m_MiniZoomCtrlWPF.Notes = false;
            m_MiniZoomCtrlWPF.ShowTicks = false;
            m_MiniZoomCtrlWPF.ShowGrid = false;
            m_MiniZoomCtrlWPF.ShowBlender = false;

            Rect r = m_MainZoomCtrlWPF.GetCurrentZoomRect();
            m_MiniZoomCtrlWPF.SetMiniZoomRect(r);

            m_MiniZoomCtrlWPF.MouseMode = ZoomControlWPF.MOUSE_MODE.MOUSE_MODE_NONE;

            CopyImage();
        }
    }


    /// <summary>Interrupt OnImageChangedEvent in the main view to update the mini view.
    /// </summary>
    protected void OnImageChangedEvent(object sender, ICDRImage newImage)
    {
        if (null != m_MiniZoomCtrlWPF)
        {
            CopyImage();
        }
    }


    /// <summary>Interrupt OnZoomScaleChangedEvent in the main view to update the mini view.
    /// </summary>
    protected void OnZoomScaleChangedEvent(object sender, double newScale)
    {
        ZoomControlWPF.ZoomControl mainZoom = m_MainZoomCtrlWPF;

        if (mainZoom != null && m_MiniZoomCtrlWPF != null)
        {
            Rect r = mainZoom.GetCurrentZoomRect();
            m_MiniZoomCtrlWPF.SetMiniZoomRect(r);
        }
    }


    /// <summary>Interrupt OnTranslateChangedEvent in the main view to update the mini view.
    /// </summary>
    protected void OnTranslateChangedEvent(object sender, double newX, double newY)
    {
        ZoomControlWPF.ZoomControl mainZoom = m_MainZoomCtrlWPF;

        if (mainZoom != null && m_MiniZoomCtrlWPF != null)
        {
            Rect r = mainZoom.GetCurrentZoomRect();
            m_MiniZoomCtrlWPF.SetMiniZoomRect(r);
        }
    }


    /// <summary>Interrupt OnBrightnessContrastChangedEvent in the main view to update the mini view.
    /// </summary>
    protected void OnBrightnessContrastChangedEvent(object sender, double newBrightness, double newContrast)
    {
        ZoomControlWPF.ZoomControl miniZoom = m_MiniZoomCtrlWPF;

        // The new values come from the event arguments rather than being read back from the main
        // control.
        if (miniZoom != null)
        {
            miniZoom.Brightness = newBrightness;
            m_MiniZoomCtrlWPF.Contrast = newContrast;
        }
    }


    /// <summary>Interrupt OnColorizeChangedEvent in the main view to update the mini view.
    /// </summary>
    protected void OnColorizeChangedEvent(object sender, bool newColorize)
    {
        ZoomControlWPF.ZoomControl miniZoom = m_MiniZoomCtrlWPF;

        if (miniZoom != null)
        {
            miniZoom.Colorize = newColorize;
        }
    }


    /// <summary>Interrupt OnNegativeChangedEvent in the main view to update the mini view.
    /// </summary>
    protected void OnNegativeChangedEvent(object sender, bool newNegative)
    {
        ZoomControlWPF.ZoomControl miniZoom = m_MiniZoomCtrlWPF;

        if (miniZoom != null)
        {
            miniZoom.Negative = newNegative;
        }
    }


    /// <summary>Interrupt OnLayoutUpdatedEvent in the main view to update the mini view.
    /// </summary>
    protected void OnLayoutUpdatedEvent(object sender, EventArgs args)
    {
        // Rotation and flips have no change event subscribed here, so they are copied on every
        // layout pass of the main control. This runs often, so keep it light.
        ZoomControlWPF.ZoomControl mainZoom = m_MainZoomCtrlWPF;

        if (mainZoom != null && m_MiniZoomCtrlWPF != null)
        {
            // Copy view state
            m_MiniZoomCtrlWPF.Rotate = mainZoom.Rotate;
            m_MiniZoomCtrlWPF.FlipHorizontal = m_MainZoomCtrlWPF.FlipHorizontal;
            m_MiniZoomCtrlWPF.FlipVertical = m_MainZoomCtrlWPF.FlipVertical;

            Rect r = m_MainZoomCtrlWPF.GetCurrentZoomRect();
            m_MiniZoomCtrlWPF.SetMiniZoomRect(r);
        }
    }


    /// <summary>Handle left mouse button down in the UI.
    /// </summary>
    protected void OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
        // Button down and button up both move the area, so a plain click with no drag also moves
        // it.
        ZoomControlWPF.ZoomControl mini = m_MiniZoomCtrlWPF;

        if (mini != null)
        {
            // Get mouse position
            Point ptMouse = e.GetPosition(mini);

            // Position the zoom rect
            RepositionZoomRect(ptMouse);
        }

        e.Handled = true;   // Stop the event from propagating
    }


    /// <summary>Handle left mouse button up in the UI.
    /// </summary>
    protected void OnMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
    {
        ZoomControlWPF.ZoomControl mini = m_MiniZoomCtrlWPF;

        if (mini != null)
        {
            // Get mouse position
            Point ptMouse = e.GetPosition(mini);

            // Position the zoom rect
            RepositionZoomRect(ptMouse);
        }

        e.Handled = true;   // Stop the event from propagating
    }


    /// <summary>Handle mouse move in the UI.
    /// </summary>
    protected void OnMouseMove(object sender, MouseEventArgs e)
    {
        // Moves without the left button pressed are ignored, but they are still marked handled.
        if (e.LeftButton.Equals(MouseButtonState.Pressed))
        {
            // Get mouse position
            Point ptMouse = e.GetPosition(m_MiniZoomCtrlWPF);

            // Position the zoom rect
            RepositionZoomRect(ptMouse);
        }

        e.Handled = true;   // Stop the event from propagating
    }


    /// <summary>Handle mouse wheel in the UI.
    /// </summary>
    protected void OnMouseWheel(object sender, MouseWheelEventArgs args)
    {
        // Swallowing the wheel keeps the overview at its own scale; it never zooms.
        args.Handled = true;    // Stop the event from propagating
    }


    /// <summary>Centre the main view's current zoom rect on a point of the mini view.
    /// </summary>
    protected void RepositionZoomRect(Point ptMouse)
    {
        ZoomControlWPF.ZoomControl mainZoom = m_MainZoomCtrlWPF;

        if (mainZoom != null && m_MiniZoomCtrlWPF != null)
        {
            // Both views show the same image, so a point of the mini image is the same point of
            // the main image
            Point ptImage = m_MiniZoomCtrlWPF.MapVisualToImagePoint(m_MiniZoomCtrlWPF, ptMouse);

            Rect r = mainZoom.GetCurrentZoomRect();
            r.Offset(ptImage.X - (r.Left + r.Width / 2), ptImage.Y - (r.Top + r.Height / 2));
            mainZoom.SetCurrentZoomRect(r);

            m_MiniZoomCtrlWPF.SetMiniZoomRect(mainZoom.GetCurrentZoomRect());
        }
    }


    /// <summary>Copy image info from main zoom ctrl to mini zoom ctrl.
    /// </summary>
    public bool CopyImage()
    {
        ZoomControlWPF.ZoomControl mainZoom = m_MainZoomCtrlWPF;

        if (mainZoom != null && m_MiniZoomCtrlWPF != null)
        {
            // Copy the bitmap image to the mini ctrl
            m_MiniZoomCtrlWPF.imageSourceSmooth.Source = mainZoom.imageSourceSmooth.Source;

            m_MiniZoomCtrlWPF.InvertedLut = m_MainZoomCtrlWPF.InvertedLut;
            m_MiniZoomCtrlWPF.Brightness = m_MainZoomCtrlWPF.Brightness;
            m_MiniZoomCtrlWPF.Contrast = m_MainZoomCtrlWPF.Contrast;
            m_MiniZoomCtrlWPF.Colorize = m_MainZoomCtrlWPF.Colorize;
            m_MiniZoomCtrlWPF.Rotate = m_MainZoomCtrlWPF.Rotate;
            m_MiniZoomCtrlWPF.FlipHorizontal = m_MainZoomCtrlWPF.FlipHorizontal;
            m_MiniZoomCtrlWPF.FlipVertical = m_MainZoomCtrlWPF.FlipVertical;
            m_MiniZoomCtrlWPF.Negative = m_MainZoomCtrlWPF.Negative;
            m_MiniZoomCtrlWPF.ShowBlender = false;

            Rect r = m_MainZoomCtrlWPF.GetCurrentZoomRect();
            m_MiniZoomCtrlWPF.SetMiniZoomRect(r);
            return true;
        }

        // Nothing was copied without both controls.
        return false;
    }
}
