#pragma warning disable 1591

namespace ZoomControlWPF
{
    using System;
    using System.IO;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;
    using System.Windows.Shapes;
    using System.Windows.Input;
    using CDRDATADBLib;
    using CDRImageProcessLib;
    using System.Windows.Media.Animation;
    using ZoomControlWPF.BeltavikUsers;

    /// <summary>
    /// Interaction logic for ZoomControl.xaml
    /// </summary>
    public partial class ZoomControl : UserControl, System.ComponentModel.INotifyPropertyChanged, IDisposable
    {
        #region Commands...
        /// <summary>
        /// See the binding of the command below in the XAML code for this control.
        /// The View menu binds to this for the xml parameter list display dialog...
        /// </summary>
        private void CommandXmlParams_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            ContextMenu cm = sender as ContextMenu;
            if (cm != null)
            {
                ZoomControl zc = cm.DataContext as ZoomControl;
                if (zc != null)
                {
                    XmlParamsDialog xmlParamsDlg = new XmlParamsDialog();
                    xmlParamsDlg.LoadXmlProcess(zc.XmlMaximusParams);
                    xmlParamsDlg.LoadXmlMap(zc.XmlMaximusMappingParams);
                    xmlParamsDlg.Show();
                }
            }
        }
        private void CommandXmlParams_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Enable the command if we have a fully functional blend system with last results to show...
            e.CanExecute = false;
            ContextMenu cm = sender as ContextMenu;
            if (cm != null)
            {
                ZoomControl zc = cm.DataContext as ZoomControl;
                if (zc != null)
                {
                    // The command is enabled only with a blender and non-empty process XML to
                    // show.
                    e.CanExecute = zc.HasBlender &&
                                   zc.XmlMaximusParams != null &&
                                   zc.XmlMaximusParams != string.Empty;
                }
            }
        }

        /// <summary>
        /// This event handler allows select a new user-task preference from a menu selection...
        /// </summary>
        private void CommandCurrentUserTask_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                FrameworkElement feSource = e.OriginalSource as FrameworkElement;
                if (feSource != null)
                {
                    // A task is tested before a user, and the first match handles the command.
                    BeltavikUsers.Task selectTask = feSource.DataContext as BeltavikUsers.Task;
                    if (selectTask != null)
                    {
                        UserProfiles.CurrentTask = selectTask;
                        e.Handled = true;
                        return;
                    }

                    BeltavikUsers.User selectUser = feSource.DataContext as BeltavikUsers.User;
                    if (selectUser != null)
                    {
                        UserProfiles.CurrentUser = selectUser;
                        e.Handled = true;
                        return;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        private void CommandCurrentUserTask_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Enable the command if we have a fully functional blend system with user preferences to show...
            // Otherwise, it would be pointless to use...
            e.CanExecute = HasBlender;
        }

        /// <summary>
        /// This event handler opens the editor for the user-task preferences...
        /// </summary>
        private void CommandEditUsers_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                BeltavikUserTaskEditorDlg dlg = new BeltavikUserTaskEditorDlg(UserProfilesRepository);
                dlg.ShowDialog();
            }
            catch (Exception)
            {
            }
        }

        private void CommandEditUsers_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Enable the command if we have a fully functional blend system with user preferences to show...
            // Otherwise, it would be pointless to use...
            e.CanExecute = HasBlender;
        }
        #endregion

        /// <summary>
        /// Simple wrapper to control the progress circle visibility...
        /// </summary>
        public bool EnableProgressBar
        {
            get
            {
                return (this.progressPanel.Visibility == Visibility.Visible);
            }
            set
            {
                this.progressPanel.Visibility = (value) ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        public void setMouseModeCursor(MOUSE_MODE mouseMode, bool isMouseActive)
        {
            // Hide cursor profile...
            canvasProfile.Visibility = Visibility.Collapsed;

            switch (mouseMode)
            {
                case MOUSE_MODE.MOUSE_MODE_SHARPEN:
                    // The custom cursors are kept on TextBlock resources and taken from their
                    // Cursor property.
                    gridMaster.Cursor = (isMouseActive) ? Cursors.SizeNS : ((TextBlock)Resources["CursorSharpen"]).Cursor;
                    break;
                case MOUSE_MODE.MOUSE_MODE_PAN:
                    gridMaster.Cursor = (isMouseActive) ? Cursors.ScrollAll : ((TextBlock)Resources["CursorPan"]).Cursor;
                    break;
                case MOUSE_MODE.MOUSE_MODE_CONTRAST:
                    gridMaster.Cursor = (isMouseActive) ? ((TextBlock)Resources["CursorBrightMouseDown"]).Cursor : ((TextBlock)Resources["CursorBright"]).Cursor;
                    break;
                case MOUSE_MODE.MOUSE_MODE_ZOOM:
                    gridMaster.Cursor = (isMouseActive) ? Cursors.SizeNS : ((TextBlock)Resources["CursorZoom"]).Cursor;
                    break;
                case MOUSE_MODE.MOUSE_MODE_ZOOM_WINDOW:
                    gridMaster.Cursor = ((TextBlock)Resources["CursorZoomWindow"]).Cursor;
                    break;
                case MOUSE_MODE.MOUSE_MODE_HIGHLIGHT:
                    gridMaster.Cursor = ((TextBlock)Resources["CursorHighlight"]).Cursor;
                    break;
                case MOUSE_MODE.MOUSE_MODE_NOTES:
                    // For notes modes other than insert, edit and delete, the previous cursor is
                    // kept.
                    if (NotesMode == NOTES_MODE.NOTE_INSERT)
                    {
                        gridMaster.Cursor = ((TextBlock)Resources["CursorNotesInsert"]).Cursor;
                    }
                    else if (NotesMode == NOTES_MODE.NOTE_DELETE || NotesMode == NOTES_MODE.NOTE_EDIT)
                    {
                        gridMaster.Cursor = ((TextBlock)Resources["CursorNotesDelete"]).Cursor;
                    }
                    break;
                case MOUSE_MODE.MOUSE_MODE_DENSITY_HORIZ:
                case MOUSE_MODE.MOUSE_MODE_DENSITY_VERT:
                case MOUSE_MODE.MOUSE_MODE_DENSITY_LINE:
                    canvasProfile.Visibility = Visibility.Visible;
                    gridMaster.Cursor = Cursors.Arrow;
                    break;
                case MOUSE_MODE.MOUSE_MODE_PAINTBRUSH:
                    gridMaster.Cursor = Cursors.Pen;
                    break;
                default:
                    gridMaster.Cursor = Cursors.Arrow;
                    break;
            }
        }

        #region Animate Zoom
        void AnimateZoomScale(double toValue, double msDuration)
        {
            // Unregister previous animation...
            if (m_ZoomScaleAnimation != null)
            {
                // Unhooks the replaced animation so that its Completed cannot later write its own
                // To over the new animation.
                m_ZoomScaleAnimation.Completed -= AnimateZoom_Completed;
            }

            // Create a new animation...
            m_ZoomScaleAnimation = new DoubleAnimation(toValue, new Duration(TimeSpan.FromMilliseconds(msDuration)));
            // The acceleration and deceleration ratios together must not exceed 1. Here 0.2 + 0.8
            // fills the whole duration, so there is no constant-speed phase.
            m_ZoomScaleAnimation.AccelerationRatio = 0.2;
            m_ZoomScaleAnimation.DecelerationRatio = 0.8;
            // HoldEnd keeps the target value shown until the Completed handler turns it into a
            // plain base value.
            m_ZoomScaleAnimation.FillBehavior = System.Windows.Media.Animation.FillBehavior.HoldEnd;
            m_ZoomScaleAnimation.Completed += AnimateZoom_Completed;

            // Animate any timeline...
            BeginAnimation(ZoomScaleProperty, m_ZoomScaleAnimation, HandoffBehavior.SnapshotAndReplace);
        }
        void DisableZoomAnimation()
        {
            // Unregister previous animation...
            if (m_ZoomScaleAnimation != null)
            {
                m_ZoomScaleAnimation.Completed -= AnimateZoom_Completed;
            }
            m_ZoomScaleAnimation = null;

            // Release the Animation control from the instance being curretly animated...and let the instance retain its last value...
            // NOTE: Mark this call to not trigger any event loop...
            double zoomScaleCurrent = ZoomScale;
            // Removing the animation with BeginAnimation(null) puts ZoomScale back to its base
            // value, so the animated value is read first and the change events are suppressed
            // while the clock is detached. Without this the view would jump back to the
            // pre-animation zoom.
            SuppressZoomScaleEvents = true;
            BeginAnimation(ZoomScaleProperty, null);
            SuppressZoomScaleEvents = false;
            // Writes the captured value back as the base value, so the zoom stays where the
            // stopped animation left it.
            ZoomScale = zoomScaleCurrent;
        }
        void AnimateZoom_Completed(object sender, System.EventArgs e)
        {
            try
            {
                if (m_ZoomScaleAnimation != null)
                {
                    // Release the Animation control from the instance being curretly animated...and let the instance retain its last value...
                    // NOTE: Mark this call to not trigger any event loop...
                    double zoomScaleTo = m_ZoomScaleAnimation.To.Value;
                    // The same suppress, detach and reassign order as in DisableZoomAnimation, so
                    // listeners see one change to the final value and not a jump to the old base
                    // value.
                    SuppressZoomScaleEvents = true;
                    BeginAnimation(ZoomScaleProperty, null);
                    SuppressZoomScaleEvents = false;
                    ZoomScale = zoomScaleTo;
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region Animate Translate
        void AnimateTranslate(double toX, double toY, double msDuration)
        {
            // Unregister previous animation...
            if (m_TranslateXAnimation != null)
            {
                m_TranslateXAnimation.Completed -= AnimateTranslateX_Completed;
            }
            if (m_TranslateYAnimation != null)
            {
                m_TranslateYAnimation.Completed -= AnimateTranslateY_Completed;
            }

            // Create a new animation for Translate...
            m_TranslateXAnimation = new DoubleAnimation(toX, new Duration(TimeSpan.FromMilliseconds(msDuration)));
            m_TranslateXAnimation.AccelerationRatio = 0.2;
            m_TranslateXAnimation.DecelerationRatio = 0.8;
            m_TranslateXAnimation.FillBehavior = System.Windows.Media.Animation.FillBehavior.HoldEnd;
            m_TranslateXAnimation.Completed += AnimateTranslateX_Completed;

            m_TranslateYAnimation = new DoubleAnimation(toY, new Duration(TimeSpan.FromMilliseconds(msDuration)));
            m_TranslateYAnimation.AccelerationRatio = 0.2;
            m_TranslateYAnimation.DecelerationRatio = 0.8;
            m_TranslateYAnimation.FillBehavior = System.Windows.Media.Animation.FillBehavior.HoldEnd;
            m_TranslateYAnimation.Completed += AnimateTranslateY_Completed;

            // Animate any timeline...
            TranslateTransform trans = translateTransform;
            trans.BeginAnimation(TranslateTransform.XProperty, m_TranslateXAnimation, HandoffBehavior.SnapshotAndReplace);
            trans.BeginAnimation(TranslateTransform.YProperty, m_TranslateYAnimation, HandoffBehavior.SnapshotAndReplace);
        }
        void DisableTranslateAnimation()
        {
            // Unregister previous animation...
            if (m_TranslateXAnimation != null)
            {
                m_TranslateXAnimation.Completed -= AnimateTranslateX_Completed;
            }
            if (m_TranslateYAnimation != null)
            {
                m_TranslateYAnimation.Completed -= AnimateTranslateY_Completed;
            }
            m_TranslateXAnimation = m_TranslateYAnimation = null;

            // Release the Animation control from the instance being curretly animated...and let the instance retain its last value...
            TranslateTransform trans = translateTransform;
            // Reads both axes before detaching the clocks, because detaching returns X and Y to
            // their base values.
            double transXCurrent = trans.X;
            double transYCurrent = trans.Y;

            // NOTE: Mark the follow code as suppressed in order to avoid internal firing of events...
            SuppressTranslateEvents = true;
            trans.BeginAnimation(TranslateTransform.XProperty, null);
            trans.BeginAnimation(TranslateTransform.YProperty, null);
            SuppressTranslateEvents = false;

            // Reassigns the captured values as base values, so the pan freezes where it was.
            trans.X = transXCurrent;
            trans.Y = transYCurrent;
        }
        void AnimateTranslateX_Completed(object sender, System.EventArgs e)
        {
            try
            {
                if (m_TranslateXAnimation != null)
                {
                    // Release the Animation control from the instance being curretly animated...and let the instance retain its last value...
                    double transXFinal = m_TranslateXAnimation.To.Value;
                    SuppressTranslateEvents = true;
                    translateTransform.BeginAnimation(TranslateTransform.XProperty, null);
                    SuppressTranslateEvents = false;
                    translateTransform.X = transXFinal;
                }
            }
            // Because of the 3D perspective it's possible to apply NaN values which will cause an exception when replacing the value when releasing animation...
            catch (Exception)
            {
            }
        }
        void AnimateTranslateY_Completed(object sender, System.EventArgs e)
        {
            try
            {
                if (m_TranslateYAnimation != null)
                {
                    // Release the Animation control from the instance being curretly animated...and let the instance retain its last value...
                    double transYFinal = m_TranslateYAnimation.To.Value;
                    SuppressTranslateEvents = true;
                    translateTransform.BeginAnimation(TranslateTransform.YProperty, null);
                    SuppressTranslateEvents = false;
                    translateTransform.Y = transYFinal;
                }
            }
            // Because of the 3D perspective it's possible to apply NaN values which will cause an exception when replacing the value when releasing animation...
            catch (Exception)
            {
            }
        }
        #endregion   

        public void resetZoomAndPan()
        {
            // Resets zoom and pan together with the same 1500 ms duration, so both settle at the
            // same moment.
            AnimateZoomScale(1.0, 1500);
            AnimateTranslate(0.0, 0.0, 1500);
        }

        public void resetBrightnessAndContrast()
        {
            // A brightness of 0 and a contrast of 1 are the identity settings used in
            // GetPixelColor.
            Brightness = 0.0;
            Contrast = 1.0;
        }

        public Rect GetCurrentZoomRect()
        {
            Rect rectTransformed = new Rect();
            // Before the first layout the render size is not set yet, and an empty Rect is
            // returned.
            if (viewBoxPanelImageParent.RenderSize != Size.Empty)
            {
                // Compute the transform from the current's image "Bounds"...
                Rect rectOriginal = new Rect(0, 0, viewBoxPanelImageParent.RenderSize.Width, viewBoxPanelImageParent.RenderSize.Height);
                // Maps the viewport bounds into imageGrid coordinates, which gives the part of the
                // image that is currently visible.
                GeneralTransform transformImage = viewBoxPanelImageParent.TransformToVisual(imageGrid);

                // Map the current frame on the full image...
                rectTransformed = transformImage.TransformBounds(rectOriginal);
            }

            return rectTransformed;
        }

        public void SetCurrentZoomRect(Rect rectNew)
        {
            // Properly compute the zoom ratio to get greatest form width or height (so we get the bigger zoom)...
            double zoomScaleWidth = imageGrid.ActualWidth / rectNew.Width;
            double zoomScaleHeight = imageGrid.ActualHeight / rectNew.Height;
            // Uses the larger ratio so the whole rectangle is scaled up to fill the grid on its
            // tighter axis. For example, a 1000x800 grid with a 250x400 rectangle gives max(4, 2)
            // = 4.
            double zoomScale = Math.Max(zoomScaleWidth, zoomScaleHeight);
            // A zero-sized rectangle gives 0/0 = NaN, and NaN > 0 is false, so the transforms stay
            // untouched.
            if (zoomScale > 0)
            {
                // Proper zoom that the new rectangle describes...
                ZoomScale = zoomScale;

                // Let's zoom on that rectangle...
                scaleTransform.CenterX = rectNew.Left;
                scaleTransform.CenterY = rectNew.Top;

                // Now just translate the new rectangle to get it in our left, top corner...
                translateTransform.X = -rectNew.Left;
                translateTransform.Y = -rectNew.Top;
            }
        }

        public void SetMiniZoomRect(Rect rectNewImage)
        {
            // The Zoom Rectangle in the Mini-Window in displayed on the mini window's rendering...
            FrameworkElement feParent = miniWindowZoomRect.Parent as FrameworkElement;
            GeneralTransform transformVisual = imageGrid.TransformToVisual(feParent);

            // Map the current frame on the visual...
            Rect rectTransformed = transformVisual.TransformBounds(rectNewImage);

            // Referenced to the root-grid, we can use both margins and size to properly control the mini-window's current zoom rectangle...
            miniWindowZoomRect.Width = Math.Min(rectTransformed.Width, feParent.ActualWidth);
            miniWindowZoomRect.Height = Math.Min(rectTransformed.Height, feParent.ActualHeight);            
            miniWindowZoomRect.Margin = new Thickness(rectTransformed.Left, rectTransformed.Top,0,0);
        }

        // Note that the visual originates the point, which is in actual screen coordinates...
        public Point MapVisualToImagePoint(Visual visual, Point visualPoint)
        {
            // Compute the transform from the visual's coordinate's system...
            // Then transform the point that comes in the image's coordinate systems...
            GeneralTransform transformImage = visual.TransformToVisual(imageGrid);
            return transformImage.Transform(visualPoint);
        }
        public Point MapVisualToImageRootPoint(Visual visual, Point visualPoint)
        {
            // Compute the transform from the visual's coordinate's system...
            // Then transform the point that comes in the image's coordinate systems...
            GeneralTransform transformImage = visual.TransformToVisual(imageRoot);
            return transformImage.Transform(visualPoint);
        }

        public Color GetPixelColor(Image imageSource, double x, double y, bool bApplyBrightness, bool bApplyColorize)
        {
            Color colorPixel = new Color();
            try
            {
                // The dimsension of the whole image...
                BitmapSource bitmapWhole = imageSource.Source as BitmapSource;
                // Coordinates outside the bitmap return Transparent before any pixel copy is
                // tried.
                if (x < 0 || x > bitmapWhole.PixelWidth ||
                    y < 0 || y > bitmapWhole.PixelHeight)
                {
                    return System.Windows.Media.Colors.Transparent;
                }

                if (bitmapWhole.Format == PixelFormats.Indexed4)
                {
                    // Calculate stide of source.
                    byte[] pixels = new byte[1];
                    int stride = (bitmapWhole.PixelWidth * bitmapWhole.Format.BitsPerPixel + 3) / 4;

                    // Extract pixel from sourceImage.
                    bitmapWhole.CopyPixels(new Int32Rect((int)x, (int)y, 1, 1), pixels, stride, 0);
                    // Only the upper four bits of the copied byte are used as the palette index.
                    colorPixel = bitmapWhole.Palette.Colors[pixels[0] >> 4];
                }
                else if (bitmapWhole.Format == PixelFormats.Indexed8)
                {
                    // Calculate stide of source.
                    byte[] pixels = new byte[1];
                    // The stride is the row size in bytes rounded up to whole bytes. For example,
                    // a width of 1000 at 8 bits per pixel gives (8000 + 7) / 8 = 1000.
                    int stride = (bitmapWhole.PixelWidth * bitmapWhole.Format.BitsPerPixel + 7) / 8;

                    // Extract pixel from sourceImage.
                    bitmapWhole.CopyPixels(new Int32Rect((int)x, (int)y, 1, 1), pixels, stride, 0);
                    colorPixel = bitmapWhole.Palette.Colors[pixels[0]];
                }
                else
                {
                    // Calculate stide of source.
                    byte[] pixels = new byte[4];
                    // For 32-bit formats the stride is width times 4, for example 1000 * 4 = 4000
                    // bytes.
                    int stride = (bitmapWhole.PixelWidth * ((bitmapWhole.Format.BitsPerPixel + 7) / 8));

                    // Extract pixel from sourceImage.
                    bitmapWhole.CopyPixels(new Int32Rect((int)x, (int)y, 1, 1), pixels, stride, 0);
                    // The bytes are read in BGRA memory order, so indices 3, 2, 1, 0 give A, R, G,
                    // B.
                    colorPixel = Color.FromArgb(pixels[3], pixels[2], pixels[1], pixels[0]);
                }

                // BRIGHTNESS...
                if (bApplyBrightness)
                {
                    // Okay, we have normal color...let's apply brightness and contrast...
                    if (InvertedLut)
                    {
                        // With an inverted LUT the pixel is inverted before the adjustment and
                        // inverted back afterwards. This applies brightness and contrast to the
                        // image as it is displayed.
                        colorPixel = System.Windows.Media.Color.FromRgb(255, 255, 255) - colorPixel;
                    }
                    // Contrast scales each channel. A value of 1.0 leaves the pixel unchanged.
                    colorPixel = Color.Multiply(colorPixel, (float)Contrast);
                    // Brightness is added on the scRGB 0..1 scale. A value of 0 adds nothing to
                    // the colour channels.
                    colorPixel = Color.Add(colorPixel, Color.FromScRgb(1.0f, (float)Brightness, (float)Brightness, (float)Brightness));
                    if (InvertedLut)
                    {
                        colorPixel = System.Windows.Media.Color.FromRgb(255, 255, 255) - colorPixel;
                    }
                }

                // COLORIZE...
                if (bApplyColorize)
                {
                    ImageBrush lutBrush = colorizeEffect.Lut as ImageBrush;
                    BitmapSource lutBitmap = lutBrush.ImageSource as BitmapSource;
                    int lutHeight = lutBitmap.PixelHeight;
                    int lutWidth = lutBitmap.PixelWidth;


                    // Calculate stride of source...
                    int stride = (lutBitmap.PixelWidth * lutBitmap.Format.BitsPerPixel + 7) / 8;

                    // We only need to use red, as the indexing into the lut...
                    int lutIndex = colorPixel.R;

                    // Extract the color value (assume its a LUT)...<Very Strong Assumption>
                    byte[] pixels = new byte[4];
                    // The LUT is read from row 0 as one pixel per index. The red value, 0..255,
                    // selects the column.
                    lutBitmap.CopyPixels(new Int32Rect(lutIndex, 0, 1, 1), pixels, stride, 0);
                    colorPixel = Color.FromArgb(pixels[3], pixels[2], pixels[1], pixels[0]);
                }
            }
            catch (Exception)
            {
            }
            return colorPixel;
        }
        public Color GetPixelColor(Image imageSmooth, Image imageSharp, double x, double y, bool bApplyBrightness, bool bApplyColorize)
        {
            // In the Blend case...we'll need to blend the pixel colors based upon the current Blend Weight on the work...
            Color colorPixel = GetPixelColor(imageSmooth, x, y, bApplyBrightness, bApplyColorize);
            // Without a sharp source, the smooth pixel alone is returned.
            if (imageSharp != null && imageSharp.Source != null)
            {
                Color colorPixelSharp = GetPixelColor(imageSharp, x, y, bApplyBrightness, bApplyColorize);
                // The sharp image's opacity is the blend weight. For example, at opacity 0.3 with
                // smooth R = 100 and sharp R = 200, the result is 0.7 * 100 + 0.3 * 200 = 130.
                colorPixel = Color.Add(Color.Multiply(colorPixel, (float)(1.0 - imageSharp.Opacity)), Color.Multiply(colorPixelSharp, (float)imageSharp.Opacity));
            }
            return colorPixel;
        }
        public bool SetMaximusMapping(string map)
        {
            bool bRes = false;
            try
            {
                if (HasBlender)
                {
                    // Create and initialize the processor...
                    CDRImageProcessLib.ICDRImageProcessor imageProcessor = new CDRImageProcessLib.CDRImageProcessorClass();
                    try
                    {
                        // The string is passed by ref, so on success it holds the processor's
                        // returned XML, which is kept as the mapping parameters.
                        string xmlProcessString = string.Format("<ProcessusMaximusMappings mapName='{0}' returnProcessing='true' includeResults='true' />", map);

                        // We change the LUT's in the smoothed result...
                        if (imageProcessor.ProcessusMaximusMapping(CDRImageSharp, CDRImageOriginal, ref xmlProcessString))
                        {
                            // On success, we need to copy the LUT's' for the Processed Image...
                            // Copy the Smooth's LUT...(with the code above, both should have got a common LUT...)
                            CDRImageSmooth.GetImageLUT().CopyFrom(CDRImageSharp.GetImageLUT());

                            // Display both Smooth and Sharpen Blend...
                            DisplayCDRImage();
                            bRes = true;
                            XmlMaximusMappingParams = xmlProcessString;

                            if (ImageChanged != null)
                            {
                                ImageChanged(this, this.CDRImage);
                            }

                            // Show the LUT's changes...
                            CreateDebugLUTDisplay(CDRImageSmooth);
                        }
                    }
                    finally
                    {
                        // The COM processor is released whether the mapping succeeded, failed or
                        // threw.
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(imageProcessor);
                        imageProcessor = null;
                    }
                }
            }
            catch (Exception)
            {
            }
            return bRes;
        }
        public string GetMaximusMapping()
        {
            string map = string.Empty;
            try
            {
                string xmlMapping = XmlMaximusMappingParams;
                if (xmlMapping != null)
                {
                    System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                    doc.LoadXml(xmlMapping);
                    System.Xml.XmlAttribute attrName = doc.DocumentElement.Attributes["name"];
                    // The map name comes from the root element's "name" attribute. Any parse
                    // failure leaves the empty string.
                    map = attrName.Value;
                }
            }
            catch (Exception)
            {
            }
            return map;
        }

        public void DisplayCurrentUserTaskPreferences()
        {
            if (UserProfiles != null)
            {
                UserTaskPreference currentPerfrences = UserProfiles.CurrentPreference;
                if (currentPerfrences != null)
                {
                    // Set the blending weight...
                    BlendWeight = currentPerfrences.Sharpen;

                    // Set the maximus mapping...
                    SetMaximusMapping(currentPerfrences.Map);
                }
            }
        }

        public bool SaveCurrentUserTaskPreferences()
        {
            bool bRes = false;
            try
            {
                bRes = UserProfilesRepository.SaveUserProfiles();
            }
            catch (Exception)
            {
            }
            return bRes;
        }

        public Image GetDisplayPicture()
        {
            return GetDisplayPicture(gridMaster);
        }
        public Image GetDisplayPicture(Visual parent)
        {
            Image image = new Image();

            // If (ControlRotate angle is odd 90° or 270°) then rotate the source of Width and Height...
            bool bRotate = (((int)Rotate / 90) & 1) == 1;
            if (bRotate)
            {
                image.Source = RenderVisualToBitmap(parent, new Rect(new Size(imageSourceSmooth.Source.Height, imageSourceSmooth.Source.Width)));
            }
            else
            {
                image.Source = RenderVisualToBitmap(parent, new Rect(new Size(imageSourceSmooth.Source.Width, imageSourceSmooth.Source.Height)));
            }
            return image;
        }

        public IntPtr GetHBitmapFromBitmapSource(BitmapSource bitmapSource)
        {
            IntPtr ptrHbitmap = new IntPtr(0);
            try
            {
                using (MemoryStream stream = new MemoryStream())
                {
                    BitmapEncoder encoder = new PngBitmapEncoder();
                    // The frame goes through a PNG stream so that System.Drawing can build a GDI
                    // bitmap, from which GetHbitmap produces the handle; both are released after.
                    encoder.Frames.Add(System.Windows.Media.Imaging.BitmapFrame.Create(bitmapSource));
                    encoder.Save(stream);
                    using (System.Drawing.Bitmap drawingBitmap = new System.Drawing.Bitmap(stream))
                    {
                        ptrHbitmap = drawingBitmap.GetHbitmap();
                    }
                }
            }
            catch (Exception)
            {
            }
            return ptrHbitmap;
        }

        RenderTargetBitmap RenderVisualToBitmap(Visual visual, Rect bounds)
        {
            double dpiX = 96;
            double dpiY = 96;
            // At 96 DPI the pixel size equals the size in device-independent units, so the bitmap
            // matches the image size one to one.
            RenderTargetBitmap rtb = new RenderTargetBitmap((int)(bounds.Width * dpiX / 96), (int)(bounds.Height * dpiY / 96), dpiX, dpiY, PixelFormats.Pbgra32);

            DrawingVisual dv = new DrawingVisual();
            using (DrawingContext ctx = dv.RenderOpen())
            {
                // The visual is drawn through a VisualBrush into the given bounds, which captures
                // it at the source-image size instead of its on-screen size.
                VisualBrush vb = new VisualBrush(visual);
                ctx.DrawRectangle(vb, null, bounds);
            }

            rtb.Render(dv);
            return rtb;
        }

        public CDRDATADBLib.ICDRNoteList GetNoteListWPF()
        {
            return CDRImage.GetNoteList();
        }

        public void DisplayAllNotes()
        {
            Canvas cv = notesCanvas;
            // The canvas and the control list are both cleared, so that the two stay in step with
            // the image's note list.
            cv.Children.Clear();
            m_NoteControlList.Clear();

            CDRDATADBLib.ICDRNoteList noteList = CDRImage.GetNoteList();
            if (noteList != null)
            {
                // The COM note list is 1-based, so the loop runs from 1 to Count inclusive. The
                // index also serves as the note's label.
                for (int i = 1; i <= noteList.Count; i++)
                {
                    // Create note control and set it's X and Y positions and add this control to our canvas object
                    NoteControl nc = new NoteControl(noteList[i], i.ToString());
                    m_NoteControlList.Add(nc);
                    Canvas.SetTop(nc, nc.m_yPos);
                    Canvas.SetLeft(nc, nc.m_xPos);
                    cv.Children.Add(nc);
                }
                // Releases the COM list obtained above once all note controls are built.
                System.Runtime.InteropServices.Marshal.ReleaseComObject(noteList);
            }
        }

        private bool AddNoteItem(System.Windows.Point imagePoint)
        {
            bool bRes = false;

            // Create a note control...
            PointCollection collPoints = new PointCollection();
            // The four points form a small flag, 20 units wide and 23 tall, with its tip at the
            // clicked point.
            collPoints.Add(new System.Windows.Point(0, 0));
            collPoints.Add(new System.Windows.Point(20, 10));
            collPoints.Add(new System.Windows.Point(20, 23));
            collPoints.Add(new System.Windows.Point(8, 23));

            Polygon polygon = new Polygon();
            polygon.Points = collPoints;
            polygon.Fill = Brushes.Yellow;

            // Compute the transform from the visual's coordinate's system...
            // Then transform the point that comes in the image's coordinate systems...
            GeneralTransform transformNoteImageCoord = imageGrid.TransformToVisual(notesCanvas);
            // The click arrives in image coordinates and is mapped onto the notes canvas, so the
            // flag appears under the cursor at any zoom or pan.
            System.Windows.Point ptImage = transformNoteImageCoord.Transform(new System.Windows.Point(imagePoint.X, imagePoint.Y));

            // now add that polygon to our canvas, using the point clicked...
            Canvas cv = notesCanvas;
            Canvas.SetLeft(polygon, ptImage.X);
            Canvas.SetTop(polygon, ptImage.Y);
            cv.Children.Add(polygon);

            // Bring Up the editing dialog to allow changing the notes text...
            AddNoteDlg dlg = new AddNoteDlg(null, null);
            // ShowDialog returns a nullable bool, and only true counts as confirmation.
            bool bAdd = dlg.ShowDialog().Value;
            if (bAdd)
            {
                // Insert note needs a chance to modify the image; bAdd then tells whether it did...
                bAdd = NoteInserted(new NoteEventArgs(imagePoint, dlg.noteTextBox.Text));

                // After adding a Note the image should have been modified...notify the 'listeners' of image changes..
                if (bAdd && ImageChanged != null)
                {
                    ImageChanged(this, this.CDRImage);
                    bRes = true;
                }
            }

            // Rebuilds the notes from the image, which also removes the temporary flag whether the
            // dialog was confirmed or cancelled.
            DisplayAllNotes();
            return bRes;
        }

        private bool EditNoteItem(System.Windows.Point imagePoint, string noteText)
        {
            bool bRes = false;
            string title = "Edit Flagged Note";
            AddNoteDlg dlg = new AddNoteDlg(noteText, title);
            bool bAdd = dlg.ShowDialog().Value;
            if (bAdd)
            {
                // Edit note needs a chance to modify the image...
                NoteEdited(new NoteEventArgs(imagePoint, dlg.noteTextBox.Text));

                // After editing a Note the image should have been modified...notify the 'listeners' of image changes..
                if (ImageChanged != null)
                {
                    ImageChanged(this, this.CDRImage);
                    bRes = true;
                }
            }

            DisplayAllNotes();
            return bRes;
        }

        private bool DeleteNoteItem(System.Windows.Point imagePoint, string noteText)
        {
            bool bRes = false;

            // Create a note control...
            PointCollection collPoints = new PointCollection();
            collPoints.Add(new System.Windows.Point(0, 0));
            collPoints.Add(new System.Windows.Point(20, 10));
            collPoints.Add(new System.Windows.Point(20, 23));
            collPoints.Add(new System.Windows.Point(8, 23));

            Polygon polygon = new Polygon();
            polygon.Points = collPoints;
            polygon.Fill = Brushes.Green;

            // Compute the transform from the visual's coordinate's system...
            // Then transform the point that comes in the image's coordinate systems...
            GeneralTransform transformNoteImageCoord = imageGrid.TransformToVisual(notesCanvas);
            System.Windows.Point ptImage = transformNoteImageCoord.Transform(new System.Windows.Point(imagePoint.X, imagePoint.Y));

            // now add that polygon to our canvas, using the point clicked...
            Canvas cv = notesCanvas;
            // A green temporary flag marks the note that is offered for deletion.
            Canvas.SetLeft(polygon, ptImage.X);
            Canvas.SetTop(polygon, ptImage.Y);
            cv.Children.Add(polygon);

            // Bring up the dialog to confirm deleting the note...
            DeleteNoteDlg dlg = new DeleteNoteDlg(noteText);
            bool bAdd = dlg.ShowDialog().Value;
            if (bAdd)
            {
                // Delete note needs a chance to modify the image...
                NoteDeleted(new DeleteNoteEventArgs(imagePoint, dlg.noteTextBox.Text));

                // After deleting a Note the image should have been modified...notify the 'listeners' of image changes..
                if (ImageChanged != null)
                {
                    ImageChanged(this, this.CDRImage);
                    bRes = true;
                }
            }

            // Rebuilding removes the temporary marker and shows the note list as it is now.
            DisplayAllNotes();
            return bRes;
        }

        private void NoteControl_OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // We're only dealing with mouse modes for editing notes...
            if (MouseMode != MOUSE_MODE.MOUSE_MODE_NOTES)
            {
                return;
            }
            // Only clicks raised on the notes canvas are handled.
            if (sender != notesCanvas)
            {
                return;
            }

            // find the notecontrol that we have been hit test too
            NoteControl hit = null;
            // Takes the first child whose geometry is under the cursor.
            foreach (NoteControl nc in notesCanvas.Children)
            {
                System.Windows.Point pt = e.GetPosition(nc);
                HitTestResult res = VisualTreeHelper.HitTest(nc, pt);
                if (res != null)
                {
                    hit = nc;
                    break;
                }
            }

            // just kick out if we do not have a hit as this event is global to the note control
            if (hit == null)
            {
                return;
            }

            // Get the current note list - kick out if we have no valid notes
            CDRDATADBLib.ICDRNoteList noteList = CDRImage.GetNoteList();
            if (noteList == null)
            {
                return;
            }

            // OK - we have a note control - get the note item and the text - and place it into the dialog...
            System.Windows.Point imagePoint = new System.Windows.Point();
            // The note's image coordinates, not its canvas position, are what identify it for the
            // edit and delete handlers.
            imagePoint.X = hit.m_xPos;
            imagePoint.Y = hit.m_yPos;
            string noteText = hit.NoteItem.NoteText;

            // Check the notes mode that should allow editing or deleting...
            if (NotesMode == NOTES_MODE.NOTE_EDIT)
            {
                EditNoteItem(imagePoint, noteText);
                e.Handled = true;
            }
            else if (NotesMode == NOTES_MODE.NOTE_DELETE)
            {
                DeleteNoteItem(imagePoint, noteText);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Keep the notes's overlay's current position...
        /// </summary>
        public void RecomputeNotePosition()
        {
            // update the notes...
            if (m_NoteControlList.Count > 0)
            {
                // One transform is computed per call and applied to every note, turning the stored
                // image coordinates into canvas positions for the current zoom and pan.
                GeneralTransform transformNoteImageCoord = imageGrid.TransformToVisual(notesCanvas);
                foreach (NoteControl nc in m_NoteControlList)
                {
                    System.Windows.Point ptImage = transformNoteImageCoord.Transform(new System.Windows.Point(nc.m_xPos, nc.m_yPos));
                    Canvas.SetLeft(nc, ptImage.X);
                    Canvas.SetTop(nc, ptImage.Y);
                }
            }
        }

        private bool NoteInserted(NoteEventArgs noteArgs)
        {
            try
            {
                // Grab the note text and use the mouse location for our note coordinates...
                string noteText = noteArgs.NoteText;
                System.Windows.Point ptNote = new System.Windows.Point();
                ptNote.X = noteArgs.NoteCoordinate.X;
                ptNote.Y = noteArgs.NoteCoordinate.Y;

                // Get the CDRNoteList object from our image - should never be null...
                CDRDATADBLib.ICDRNoteList noteList = CDRImage.GetNoteList();

                // Create a new CDRNoteItem object - set its fields and then add it to our Note List...
                CDRDATADBLib.CDRNoteItem noteItem = new CDRDATADBLib.CDRNoteItemClass();
                if (noteItem != null && noteList != null)
                {
                    // Only the date is stored, with the time of day set to midnight.
                    noteItem.NoteDate = System.DateTime.Today;
                    // Coordinates are truncated to short, so the stored position drops any
                    // fraction of a pixel.
                    noteItem.XCoord = (short)ptNote.X;
                    noteItem.YCoord = (short)ptNote.Y;
                    noteItem.NoteText = noteText;
                    noteList.Add(noteItem);
                    return true;
                }
            }
            catch (Exception)
            {
            }
            return false;
        }
        private void NoteDeleted(DeleteNoteEventArgs noteArgs)
        {
            try
            {
                // Grab the note text and use the mouse location for our note coordinates...
                string noteText = noteArgs.NoteText;
                System.Windows.Point ptNote = new System.Windows.Point();
                ptNote.X = noteArgs.NoteCoordinate.X;
                ptNote.Y = noteArgs.NoteCoordinate.Y;

                // Get the CDRNoteList object from our image - should never be null...
                CDRDATADBLib.ICDRNoteList noteList = CDRImage.GetNoteList();

                //Delete note out of note list
                // Note lists start at index 1
                for (int i = 1; i <= noteList.Count; i++)
                {
                    CDRDATADBLib.ICDRNoteItem noteListItem = noteList[i];
                    if (noteListItem != null)
                    {
                        // If a valid note...check if the coordinate's match
                        if (noteListItem.XCoord == ptNote.X && noteListItem.YCoord == ptNote.Y)
                        {
                            // Note positions are the same so lets delete this sucker; the next
                            // note has moved into index i, so it is looked at next.
                            noteList.Remove(i);
                            i--;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
