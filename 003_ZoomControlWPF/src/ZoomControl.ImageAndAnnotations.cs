/*
 * Manages the image and annotation side of the partial ZoomControl. It keeps up to three COM image
 * copies: an original, a smooth copy that is always displayed, and an optional sharp copy used for
 * blending. It also manages the annotation layer, which is a 1-bit bitmap read from the image plus
 * ink strokes drawn on top. LoadCDRImage is the entry point. It clears the old images, copies the
 * new one, resets the change lists, shows the smooth copy, and then reapplies the annotation pen
 * and color. Those pen and color settings size and tint from m_annotationsBitmapSource or
 * CDRImage, and GetAnnotationsIPictureDisp renders the strokes back into a 1-bit picture. Most
 * property setters act only when the value really changes, and many then raise OnPropertyChanged.
 */
namespace ZoomControlWPF
{
    using System;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System.Windows.Media;
    using System.Windows.Media.Animation;
    using System.Windows.Media.Imaging;
    using System.Windows.Controls.Primitives;
    using System.Windows.Interop;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using BeltavikUsers;
    using Measurement;
    using ZoomControlWPF.Utilities;
    using System.Windows.Resources;
    using System.Windows.Markup;
    using System.Windows.Media.Effects;
    using System.Windows.Ink;
    using System.Windows.Input;
    using System.Linq;
    using System.Threading;

    public partial class ZoomControl : UserControl, INotifyPropertyChanged
    {
        #region Blender DependencyProperty support

        /// <summary>
        /// Called when BlendWeight changes. It notifies bindings and raises ImageChanged with the
        /// original image, so listeners treat a blend change like any other image change.
        /// </summary>
        static void OnBlendWeightChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ZoomControl ctl = (ZoomControl)d;
            ctl.OnPropertyChanged("BlendWeight");
            if (ctl.ImageChanged != null)
            {
                ctl.ImageChanged(ctl, ctl.CDRImage);
            }
        }

        [Category("ZoomControl Properties"), Description("ShowBlender property is used to show or hide the slider bar for blending two images")]
        [DisplayName("ShowBlender")]
        public bool ShowBlender
        {
            get { return (bool)GetValue(ShowBlenderProperty); }
            set { SetValue(ShowBlenderProperty, value); }
        }

        /// <summary>
        /// Only notifies bindings. The dependency property system already skips this callback when
        /// the value does not change.
        /// </summary>
        static void OnShowBlenderChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ZoomControl ctl = (ZoomControl)d;
            ctl.OnPropertyChanged("ShowBlender");
        }

        [Category("ZoomControl Properties"),
        Description("HasBlender property is used to indicate if the image is processed with Maximus and has blending capabilities")]
        [DisplayName("HasBlender")]
        public bool HasBlender
        {
            get { return (bool)GetValue(HasBlenderProperty); }
            set { SetValue(HasBlenderProperty, value); }
        }

        static void OnHasBlenderChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ZoomControl ctl = (ZoomControl)d;
            ctl.OnPropertyChanged("HasBlender");

        }

        /// <summary>
        /// The description lists three positions (0, 1, 2), but the setter does not check the
        /// range; any int is stored.
        /// </summary>
        [Category("ZoomControl Properties"),
        Description("BlenderRowPosition property is used identify the position of the slider bar 0=top, 1=overlay, 2=bottom")]
        [DisplayName("BlenderRowPosition")]
        public int BlenderRowPosition
        {
            get { return (int)GetValue(BlenderRowPositionProperty); }
            set { SetValue(BlenderRowPositionProperty, value); }
        }

        static void OnBlenderRowPositionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ZoomControl ctl = (ZoomControl)d;
            ctl.OnPropertyChanged("BlenderRowPosition");
        }

        #endregion Blender DependencyProperty support

        #region Miscellaneous DependencyProperty support

        public bool InvertedLut
        {
            get
            {
                return (bool)GetValue(InvertedLutProperty);
            }
            set { SetValue(InvertedLutProperty, value); }
        }

        /// <summary>
        /// Switches the display between normal and inverted grey scale. The brightness/contrast
        /// effect gets 1 for inverted and -1 for normal. The colorize lookup is swapped between two
        /// named resources. The colorize effect's own inversion is always -1, so inversion is
        /// applied only once, in the brightness/contrast stage.
        /// </summary>
        static void OnInvertedLutChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ZoomControl ctl = (ZoomControl)d;
            bool newVal = (bool)e.NewValue;
            ctl.brightnessContrastEffect.InvertPixels = newVal ? 1 : -1;
            ctl.colorizeEffect.Lut = (Brush)ctl.FindResource(newVal ? "colorizeLut" : "colorizeLutInverted");
            ctl.colorizeEffect.InvertPixels = -1;
        }

        #endregion Miscellaneous DependencyProperty support

        #region Event Handler (Publisher) declarations

        public event ImageSavedHandler ImageSaved;
        public event ChangeListChangedHandler ChangeListChanged;
        public event ImageChangedHandler ImageChanged;
        public event ImageLoadedHandler ImageLoaded;
        public event MouseModeChangedHandler MouseModeChanged;
        public event ZoomScaleChangedHandler ZoomScaleChanged;
        public event TranslateChangedHandler TranslateChanged;
        public event BrightnessContrastChangedHandler BrightnessContrastChanged;
        public event ColorizeChangedHandler ColorizeChanged;
        public event MeasurePixelHandler MeasurePixelEvent;
        public event NegativeChangedHandler NegativeChanged;

        #endregion Event Handler (Publisher) declarations

        #region Annotations Properties and Functions

        [Category("ZoomControl Properties"),
        Description("AnnotationsModeVisibility property enable/disable annotations visibility to the displayed image.  The default false represents collapsed."),
        DisplayName("AnnotationsVisibilityMode")]
        public bool AnnotationsModeVisibility
        {
            get
            {
                return (bool)GetValue(AnnotationsModeVisibilityProperty);
            }
            set
            {
                SetValue(AnnotationsModeVisibilityProperty, value);
            }
        }

        /// <summary>
        /// The callback only casts the sender. Changing AnnotationsModeVisibility here has no
        /// direct effect on the ink canvas.
        /// </summary>
        static void OnAnnotationsModeVisibilityChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ZoomControl control = (ZoomControl)d;
        }

        /// <summary>
        /// The color is a packed int with red in the lowest byte, then green, then blue. Setting it
        /// recolors both the annotation bitmap and every ink stroke through SetAnnotationsColor.
        /// </summary>
        public int AnnotationsColor
        {
            get
            {
                return m_iAnnotationsColor;
            }
            set
            {
                m_iAnnotationsColor = value;
                //change the attributes of the ink layer
                SetAnnotationsColor(m_iAnnotationsColor);
                OnPropertyChanged("AnnotationsColor");
            }
        }

        /// <summary>
        /// The switch forwards only the three known sizes. Any other enum value is stored but
        /// leaves the ink pen unchanged.
        /// </summary>
        public PAINTBRUSH_SIZE AnnotationsPenWidth
        {
            get
            {
                return m_iAnnotationsPenWidth;
            }
            set
            {
                m_iAnnotationsPenWidth = value;
                //change the attributes of the ink layer
                switch (m_iAnnotationsPenWidth)
                {
                    case PAINTBRUSH_SIZE.PAINT_SMALL:
                        SetAnnotationsPenSize(PAINTBRUSH_SIZE.PAINT_SMALL);
                        break;
                    case PAINTBRUSH_SIZE.PAINT_MEDIUM:
                        SetAnnotationsPenSize(PAINTBRUSH_SIZE.PAINT_MEDIUM);
                        break;
                    case PAINTBRUSH_SIZE.PAINT_BIG:
                        SetAnnotationsPenSize(PAINTBRUSH_SIZE.PAINT_BIG);
                        break;
                }
                OnPropertyChanged("AnnotationsPenWidth");
            }
        }

        /// <summary>
        /// Builds a two-entry palette for a 1-bit bitmap. Index 0 is transparent and index 1 is the
        /// annotation color. For example, 0x00FF00 (65280) gives R = 65280 % 256 = 0, G = 255 and B
        /// = 0, which is pure green. Only the low three bytes are used.
        /// </summary>
        private System.Windows.Media.Imaging.BitmapPalette GetAnnotationsPalette(int annotationsColor)
        {
            // Create palette.
            System.Windows.Media.Imaging.BitmapPalette pal;

            int R = annotationsColor % 256;
            int G = (annotationsColor / 256) % 256;
            int B = ((annotationsColor / 256) / 256) % 256;

            List<System.Windows.Media.Color> colors = new List<System.Windows.Media.Color> { System.Windows.Media.Colors.Transparent, Color.FromRgb((byte)R, (byte)G, (byte)B) };

            pal = new System.Windows.Media.Imaging.BitmapPalette(colors);

            return pal;
        }

        /// <summary>
        /// Repaints a 1-bit source with a new palette by copying its raw bits into a fresh Indexed1
        /// bitmap. The stride is the width in bits rounded up to whole bytes and then padded to a
        /// multiple of 4. For example, width 100 gives ceil(100 / 8) = 13 bytes, padded to 16, so
        /// the buffer is height × 16 bytes.
        /// </summary>
        private System.Windows.Media.Imaging.WriteableBitmap GetAnnotationsWriteableBitmap(System.Windows.Media.Imaging.BitmapSource annotationsBitmapSource, System.Windows.Media.Imaging.BitmapPalette annotationsPalette, int width, int height)
        {
            int u32_bytes_per_row = (int)(Math.Ceiling(width / 8.0));

            //adjust the bytes per row so that it becomes a multiple of 4
            while ((u32_bytes_per_row % 4) != 0)
                u32_bytes_per_row++;

            byte[] pixels = new byte[height * u32_bytes_per_row];

            annotationsBitmapSource.CopyPixels(pixels, u32_bytes_per_row, 0);

            // The bitmap is made at 96 DPI, so its size in device-independent units equals its
            // pixel size. Width and Height of this bitmap therefore read as pixel counts.
            System.Windows.Media.Imaging.WriteableBitmap wb = new System.Windows.Media.Imaging.WriteableBitmap(width, height, 96, 96, PixelFormats.Indexed1, annotationsPalette);

            wb.WritePixels(new System.Windows.Int32Rect(0, 0, width, height), pixels, u32_bytes_per_row, 0);

            return wb;
        }

        /// <summary>
        /// Loads the annotation bitmap stored in the current image. The bitmap, the cached source
        /// and all ink strokes are cleared first, so if the image carries no annotations (or cannot
        /// be cast to ICDRImage3) the layer ends up empty. Only 1-bit bitmaps are shown; they are
        /// tinted with the stored annotation color. Any other format is cached in
        /// m_annotationsBitmapSource but not displayed.
        /// </summary>
        public void InitializeAnnotations()
        {
            bitmapAnnotations.Source = null;
            m_annotationsBitmapSource = null;
            inkCanvasSourceAnnotations.Strokes.Clear();
            stdole.IPictureDisp pPictureDisp = null;
            try
            {
                CDRDATADBLib.ICDRImage3 pCDRImage = this.CDRImage as CDRDATADBLib.ICDRImage3;
                if (pCDRImage != null)
                {
                    pPictureDisp = pCDRImage.AnnotationsBitmap;
                }

                if (pPictureDisp != null)
                {
                    // Converts the GDI bitmap handle behind the COM picture into a WPF
                    // BitmapSource, so the pixels can be read without going through the picture
                    // object again.
                    m_annotationsBitmapSource = System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(new IntPtr(pPictureDisp.Handle),
                                                                                    IntPtr.Zero,
                                                                                    System.Windows.Int32Rect.Empty,
                                                                                    BitmapSizeOptions.FromEmptyOptions());
                    if (m_annotationsBitmapSource != null)
                    {
                        if (m_annotationsBitmapSource.Format.BitsPerPixel == 1)
                        {
                            System.Windows.Media.Imaging.BitmapPalette pal = GetAnnotationsPalette(m_iAnnotationsColor);
                            if (pal != null)
                            {
                                System.Windows.Media.Imaging.WriteableBitmap wb = GetAnnotationsWriteableBitmap(m_annotationsBitmapSource, pal, (int)m_annotationsBitmapSource.Width, (int)m_annotationsBitmapSource.Height);
                                if (wb != null)
                                {
                                    bitmapAnnotations.Source = wb;
                                }
                            }
                        }
                    }

                    // The COM picture reference is released once its handle has been converted,
                    // whatever the bitmap's format.
                    Marshal.ReleaseComObject(pPictureDisp);
                    Marshal.FinalReleaseComObject(pPictureDisp);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Scales the ink pen to the image so strokes look alike at any resolution. The base size
        /// is the larger of width and height divided by 1000, taken from the annotation bitmap if
        /// one is cached, or else from the image. For example, a 2000×1500 image gives 2.0, and the
        /// pen is 2.0 times the enum's integer value. A zero-sized image falls back to a base of
        /// 10. It does nothing when no image is loaded.
        /// </summary>
        public void SetAnnotationsPenSize(PAINTBRUSH_SIZE penWidth)
        {
            if (this.CDRImage == null)
                return;

            double dMinPenWidth = 10;
            double tmpWidth = 0.0;
            double tmpHeight = 0.0;

            if (m_annotationsBitmapSource != null)
            {
                tmpWidth = m_annotationsBitmapSource.Width / 1000.0;
                tmpHeight = m_annotationsBitmapSource.Height / 1000.0;
            }
            else
            {
                tmpWidth = this.CDRImage.Width / 1000.0;
                tmpHeight = this.CDRImage.Height / 1000.0;
            }

            double dMaxImageSize = Math.Max(tmpWidth, tmpHeight);
            if (dMaxImageSize == 0.0)
                dMaxImageSize = dMinPenWidth;

            //Cannot change the attributes of just one stroke because the strokes in the ink canvas have different references
            //so the solution is to change the default drawing attributes since we recreate them with each pagedown.
            DrawingAttributes drawingAttributes = new DrawingAttributes();
            // Each case builds a new DrawingAttributes and keeps the current color and highlighter
            // flag. Only the default attributes change, so strokes already drawn keep their width.
            switch (penWidth)
            {
                case PAINTBRUSH_SIZE.PAINT_SMALL:
                    drawingAttributes.Width = dMaxImageSize * (int)penWidth;
                    drawingAttributes.Height = dMaxImageSize * (int)penWidth;
                    drawingAttributes.Color = inkCanvasSourceAnnotations.DefaultDrawingAttributes.Color;
                    drawingAttributes.IsHighlighter = inkCanvasSourceAnnotations.DefaultDrawingAttributes.IsHighlighter;
                    inkCanvasSourceAnnotations.DefaultDrawingAttributes = drawingAttributes;
                    break;
                case PAINTBRUSH_SIZE.PAINT_MEDIUM:
                    drawingAttributes.Width = dMaxImageSize * (int)penWidth;
                    drawingAttributes.Height = dMaxImageSize * (int)penWidth;
                    drawingAttributes.Color = inkCanvasSourceAnnotations.DefaultDrawingAttributes.Color;
                    drawingAttributes.IsHighlighter = inkCanvasSourceAnnotations.DefaultDrawingAttributes.IsHighlighter;
                    inkCanvasSourceAnnotations.DefaultDrawingAttributes = drawingAttributes;
                    break;
                case PAINTBRUSH_SIZE.PAINT_BIG:
                    drawingAttributes.Width = dMaxImageSize * (int)penWidth;
                    drawingAttributes.Height = dMaxImageSize * (int)penWidth;
                    drawingAttributes.Color = inkCanvasSourceAnnotations.DefaultDrawingAttributes.Color;
                    drawingAttributes.IsHighlighter = inkCanvasSourceAnnotations.DefaultDrawingAttributes.IsHighlighter;
                    inkCanvasSourceAnnotations.DefaultDrawingAttributes = drawingAttributes;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Recolors the three annotation sources in turn. The cached bitmap is repainted with a new
        /// palette, but only when one exists. The canvas default color is changed so new strokes
        /// use it. Every existing stroke is recolored one by one.
        /// </summary>
        public void SetAnnotationsColor(int annotationsColor)
        {
            if (m_annotationsBitmapSource != null)
            {
                System.Windows.Media.Imaging.BitmapPalette pal = GetAnnotationsPalette(annotationsColor);
                if (pal != null)
                {
                    System.Windows.Media.Imaging.WriteableBitmap wb = GetAnnotationsWriteableBitmap(m_annotationsBitmapSource, pal, (int)m_annotationsBitmapSource.Width, (int)m_annotationsBitmapSource.Height);
                    if (wb != null)
                    {
                        bitmapAnnotations.Source = wb;
                    }
                }
            }

            // The same packed-int decoding as GetAnnotationsPalette: low byte red, then green,
            // then blue.
            int R = annotationsColor % 256;
            int G = (annotationsColor / 256) % 256;
            int B = ((annotationsColor / 256) / 256) % 256;

            DrawingAttributes drawingAttributes = new DrawingAttributes();
            drawingAttributes.Color = System.Windows.Media.Color.FromRgb((byte)R, (byte)G, (byte)B);

            //this must be used to re-initialize, InitializeAnnotations()
            inkCanvasSourceAnnotations.DefaultDrawingAttributes.Color = System.Windows.Media.Color.FromRgb((byte)R, (byte)G, (byte)B);

            //this is need because the strokes have different references as we pagedown
            for (int i = 0; i < inkCanvasSourceAnnotations.Strokes.Count; i++)
            {
                drawingAttributes = inkCanvasSourceAnnotations.Strokes[i].DrawingAttributes;
                drawingAttributes.Color = System.Windows.Media.Color.FromRgb((byte)R, (byte)G, (byte)B);
                inkCanvasSourceAnnotations.Strokes[i].DrawingAttributes = drawingAttributes;
            }
        }

        /// <summary>
        /// Drops both the annotation bitmap and all strokes. It raises ImageChanged because the
        /// annotated picture as a whole has changed.
        /// </summary>
        public void EraseAnnotationsPicture()
        {
            bitmapAnnotations.Source = null;
            m_annotationsBitmapSource = null;
            inkCanvasSourceAnnotations.Strokes.Clear();

            //the image was changed so call the event that the image has changed
            if (ImageChanged != null)
            {
                ImageChanged(this, CDRImage);
            }
        }

        private void SetAnnotationsVisible(bool bVisible)
        {
            if (bVisible == false)
            {
                inkCanvasSourceAnnotations.Visibility = Visibility.Collapsed;
            }
            else
            {
                inkCanvasSourceAnnotations.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Flattens the visible annotations into a 1-bit COM picture. The ink canvas is forced
        /// visible while it is rendered, because WPF does not lay out or draw a collapsed element.
        /// Its earlier visibility is restored on each normal return. The method returns null when
        /// there are neither strokes nor a bitmap, or when the image has zero width or height.
        /// </summary>
        public stdole.IPictureDisp GetAnnotationsIPictureDisp()
        {
            stdole.IPictureDisp ipicAnn = null;

            bool annWasVisible = false;
            if (inkCanvasSourceAnnotations.Visibility == Visibility.Visible)
            {
                annWasVisible = true;
            }
            inkCanvasSourceAnnotations.Visibility = Visibility.Visible;

            //if there are no strokes nor annotations the just return a null
            //otherwise Maximus can call this function 3 time and return 3 handles
            if (inkCanvasSourceAnnotations.Strokes.Count == 0 &&
                bitmapAnnotations.Source == null)
            {
                SetAnnotationsVisible(annWasVisible);
                return ipicAnn;
            }

            //don't draw if there is no image
            if (CDRImage.Width == 0 || CDRImage.Height == 0)
            {
                SetAnnotationsVisible(annWasVisible);
                return ipicAnn;
            }

            try
            {
                BitmapSource imageForExportBS = null;
                // Renders the ink canvas at the image's pixel size, so the result matches the
                // image one to one.
                imageForExportBS = RenderVisualToBitmap(inkCanvasSourceAnnotations, new Rect(new Size(CDRImage.Width, CDRImage.Height)));

                //restore the ink canvas visibility
                SetAnnotationsVisible(annWasVisible);

                // The render is reduced to two colors. An optimal palette of at most two entries
                // is taken from the rendered image. Then it is converted to Indexed1 with an alpha
                // threshold of 10, so nearly transparent pixels fall to the background entry.
                if (imageForExportBS != null)
                {
                    //Convert the BitmapSource with Indexed1 format to BitmapImage so we can collect its palette
                    BitmapImage tmpBitmapImage = BitmapSourceBitmapImageConverter.BitmapSourceToBitmapImage(imageForExportBS);

                    //get the palette of the loaded bitmapimage.  The palette will be used to build the new indexed image.
                    BitmapPalette pal = new BitmapPalette(tmpBitmapImage, 2);

                    //Colored background palette colors
                    FormatConvertedBitmap fcb = new FormatConvertedBitmap(imageForExportBS, PixelFormats.Indexed1, pal, 10);
                    imageForExportBS = fcb;

                    if (imageForExportBS != null)
                    {
                        //convert the writeable bitmap to IPicturedisp and return it to Javascript
                        stdole.IPictureDisp ipic = null;
                        PictureDispConverter ipicConverter = new PictureDispConverter();
                        if (ipicConverter != null)
                        {
                            ipic = ipicConverter.ToIPictureDisp(imageForExportBS);
                            if (ipic != null)
                                ipicAnn = ipic;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return ipicAnn;
        }

        #endregion Annotations Properties and Functions

        #region LoadCDRImage, ClearCDRImages, DisplayCDRImage, ResetCalibration

        /// <summary>
        /// Loads a new image and resets all per-image state. The order matters. The old copies are
        /// cleared first. The original is copied before the change lists are read from it. The
        /// smooth copy exists before DisplayCDRImage, which needs it. The annotation pen and color
        /// are reapplied after the new image's size is known. Any exception makes it return false,
        /// with the control possibly left partly reset.
        /// </summary>
        public bool LoadCDRImage(object image)
        {
            try
            {
                #region input validation

                if (image == null)
                    return false;

                #endregion input validation

                CDRDATADBLib.ICDRImage cdrImage = image as CDRDATADBLib.ICDRImage;

                // ClearCDRImages also turns off HasBlender and clears the Maximus parameters, so
                // state from the earlier image never carries over.
                ClearCDRImages();
                CDRDATADBLib.ICDRDataFactory pFac = (new CDRDATADBLib.CDRDataFactoryClass()) as CDRDATADBLib.ICDRDataFactory;
                CDRImageOriginal = pFac.CreateUnassignedImage();
                if (CDRImageOriginal != null)
                {
                    CDRImageOriginal.CopyFrom(cdrImage, 0);
                }
                // Both change lists start as copies of the change list stored in the image. The
                // undo list and undo positions are emptied.
                if (ProcessedChangeList != null)
                {
                    ProcessedChangeList.Clear();
                    ProcessedChangeList.CopyFrom(CDRImageOriginal.GetChangeList());
                }
                if (OriginalChangeList != null)
                {
                    OriginalChangeList.Clear();
                    OriginalChangeList.CopyFrom(CDRImageOriginal.GetChangeList());
                }
                m_UndoPosition.Clear();
                if (UndoChangeList != null)
                {
                    UndoChangeList.Clear();
                }
                m_strGlobalNote = CDRImageOriginal.Comments;

                CDRImageSmooth = pFac.CreateUnassignedImage();
                if (CDRImageSmooth != null)
                {
                    CDRImageSmooth.CopyFrom(cdrImage, 0);
                }

                cdrImage = null;
                // Set false first and then true only for MONOCHROME1 images. The dependency
                // property callback runs only on a real change, so the effects are updated
                // correctly either way.
                InvertedLut = false;
                CDRDATADBLib.ICDRImage2 cdrImage2 = this.CDRImage as CDRDATADBLib.ICDRImage2;
                if (cdrImage2 != null)
                {
                    if (cdrImage2.Photometric == CDRDATADBLib.PHOTOMETRIC_REPRESENTATION.PHOTO_REP_MONOCHROME1)
                        InvertedLut = true;
                }
                cdrImage2 = null;

                canvasProfile.Visibility = Visibility.Collapsed;
                ResetImageProps();
                DisplayCDRImage();
                resetZoomAndPan();

                CDRImageProcessLib.ICDRImageProcessor processor = new CDRImageProcessLib.CDRImageProcessorClass();
                // For images that can be processed with Maximus, an empty sharp image is created
                // and the blender slider is shown. The sharp copy counts as usable only once it
                // has content, which dispatcher_UpdateImageDisplay checks through ImageSize.
                bool isMaxImage = processor.IsProcessusMaximusAvailable(image);
                if (isMaxImage)
                {
                    CDRImageSharp = pFac.CreateUnassignedImage();
                    ShowBlender = true;
                }

                SetAnnotationsPenSize(m_iAnnotationsPenWidth);
                SetAnnotationsColor(m_iAnnotationsColor);

                Measurements.Clear();
                Rect rect = new Rect();
                rect.Width = CDRImage.Width;
                rect.Height = CDRImage.Height;

                // The flashlight is reset to a large beam, not suspended and not off, for every
                // newly loaded image.
                FlashlightBeamSize = BEAM_SIZE.LARGE;
                FlashlightSuspended = false;
                FlashlightOff = false;

                CreateGridLines();
                CreateTickMarks();
                DisplayAllNotes();

                CreateDebugLUTDisplay(CDRImage);
                // ImageLoaded is raised only after the grid lines, tick marks, notes and change
                // list have been applied, so handlers see the fully prepared display.
                ApplyChangeListWPF();

                if (ImageLoaded != null)
                {
                    ImageLoaded(this, CDRImage);
                }
                return true;
            }
            catch (System.Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Queues the display refresh onto the control's dispatcher without waiting, so it can be
        /// called from another thread. When both smooth and sharp images hold data, blending is
        /// turned on. The first time this happens the user's task preferences are reapplied; after
        /// that only the image is redrawn. Otherwise the blender is turned off. In every case the
        /// progress bar is hidden.
        /// </summary>
        void dispatcher_UpdateImageDisplay()
        {
            this.zoomControl.Dispatcher.BeginInvoke(new ThreadStart(() =>
            {
                //take action to update the lut and the image display.
                //hide the initalize progress control
                if (CDRImageSmooth != null && CDRImageSharp != null &&
                    CDRImageSmooth.ImageSize > 0 && CDRImageSharp.ImageSize > 0)
                {
                    try
                    {
                        if (HasBlender == false)
                        {
                            HasBlender = true;

                            //now that Has Blender is true toggle the display with the new CDRImage
                            DisplayCurrentUserTaskPreferences();
                        }
                        else
                        {
                            DisplayCDRImage();
                        }
                    }
                    catch (System.Exception)
                    {
                    }
                }
                else
                {
                    HasBlender = false;
                    DisplayCDRImage();
                }

                EnableProgressBar = false;

                return;
            }));
        }

        /// <summary>
        /// Drops all three image copies and the Maximus parameters, and turns off the blender flag.
        /// </summary>
        private void ClearCDRImages()
        {
            CDRImageOriginal = null;
            CDRImageSmooth = null;
            CDRImageSharp = null;
            XmlMaximusParams = string.Empty;
            HasBlender = false;
        }

        /// <summary>
        /// Shows the smooth copy and, if present, the sharp copy, converting each COM picture's
        /// bitmap handle into a WPF BitmapSource. A zero handle leaves that layer's existing source
        /// in place. When there is no sharp copy, its layer is cleared. It returns false if there
        /// is no smooth image or if a conversion yields null.
        /// </summary>
        private bool DisplayCDRImage()
        {
            if (CDRImageSmooth == null)
                return false;

            stdole.IPictureDisp pic = null;
            pic = CDRImageSmooth.Picture;

            if (pic.Handle != 0)
            {
                BitmapSource jpegSource = System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(
                new IntPtr(pic.Handle),
                IntPtr.Zero,
                System.Windows.Int32Rect.Empty,
                BitmapSizeOptions.FromEmptyOptions());

                if (jpegSource == null)
                    return false;
                imageSourceSmooth.Source = null;
                imageSourceSmooth.Source = jpegSource;
                jpegSource = null;
            }

            if (CDRImageSharp != null)
            {
                stdole.IPictureDisp picSharp = null;
                picSharp = CDRImageSharp.Picture;
                if (picSharp.Handle != 0)
                {
                    BitmapSource jpegSourceSharp = System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(
                    new IntPtr(picSharp.Handle),
                    IntPtr.Zero,
                    System.Windows.Int32Rect.Empty,
                    BitmapSizeOptions.FromEmptyOptions());
                    if (jpegSourceSharp == null)
                        return false;
                    imageSourceSharp.Source = jpegSourceSharp;
                    jpegSourceSharp = null;
                }
            }
            else
            {
                imageSourceSharp.Source = null;
            }

            CreateDebugLUTDisplay(CDRImageSmooth);

            //the image was changed so call the event that the image has changed
            if (ImageChanged != null)
            {
                // The sender here is the smooth Image element, not the control itself, and the
                // image passed is the original.
                ImageChanged(imageSourceSmooth, CDRImage);
            }

            return true;
        }

        /// <summary>
        /// Drops any user calibration by setting the calibrated value back to the image's native
        /// microns per pixel. For example, 20 µm per pixel gives 20 / 1000 = 0.02 mm per pixel for
        /// measurements. Total distances are then recomputed and the grid lines rebuilt, because
        /// grid spacing depends on this scale.
        /// </summary>
        public void ResetCalibration()
        {
            // reset the calibration of the image
            CDRImage.MicronsPerPixelCal = CDRImage.MicronsPerPixel;
            Measurements.NewCalibratedMMPerPixel = CDRImage.MicronsPerPixel / 1000.0;
            Measurements.NewIsCalibrated = false;
            Measurements.RecomputeTotalDistance();

            //this updates the gridlines, go ahead and create for whole image
            CreateGridLines();
        }

        #endregion LoadCDRImage, ClearCDRImages, DisplayCDRImage, ResetCalibration

        #region Public Properties

        public bool SeriesFlipped
        {
            get { return m_bSeriesFlipped; }
            set
            {
                if (m_bSeriesFlipped != value)
                {
                    m_bSeriesFlipped = value;
                }
            }
        }

        /// <summary>
        /// Stored as a packed int in the same byte order as AnnotationsColor. Each change builds a
        /// new solid brush for the measurement lines.
        /// </summary>
        public int MeasureLineColor
        {
            get { return m_MeasureLineColor; }
            set
            {
                if (m_MeasureLineColor != value)
                {
                    m_MeasureLineColor = value;
                    int R = m_MeasureLineColor % 256;
                    int G = (m_MeasureLineColor / 256) % 256;
                    int B = ((m_MeasureLineColor / 256) / 256) % 256;
                    System.Windows.Media.Color quantizedColor;
                    quantizedColor = Color.FromRgb((byte)R, (byte)G, (byte)B);
                    System.Windows.Media.Brush br = new System.Windows.Media.SolidColorBrush(quantizedColor);
                    MeasureLineColorBrush = br;
                    OnPropertyChanged("MeasureLineColor");
                }
            }
        }

        /// <summary>
        /// The color of the Measurement Panel (text and numbers)
        /// </summary>
        public int MeasureTextColor
        {
            get { return m_MeasureTextColor; }
            set
            {
                if (m_MeasureTextColor != value)
                {
                    m_MeasureTextColor = value;
                    int R = m_MeasureTextColor % 256;
                    int G = (m_MeasureTextColor / 256) % 256;
                    int B = ((m_MeasureTextColor / 256) / 256) % 256;
                    System.Windows.Media.Color quantizedColor;
                    quantizedColor = Color.FromRgb((byte)R, (byte)G, (byte)B);
                    System.Windows.Media.Brush br = new System.Windows.Media.SolidColorBrush(quantizedColor);
                    TextDistanceForegroundBrush = br;

                    OnPropertyChanged("MeasureTextColor");
                }
            }
        }

        /// <summary>
        /// Only OriginalChangeList raises a property-change notification; ProcessedChangeList and
        /// UndoChangeList do not.
        /// </summary>
        public CDRDATADBLib.ICDRChangeList OriginalChangeList
        {
            get { return m_pOriginalChangeList; }
            set
            {
                if (m_pOriginalChangeList != value)
                {
                    m_pOriginalChangeList = value;
                    OnPropertyChanged("OriginalChangeList");
                }
            }
        }

        public CDRDATADBLib.ICDRChangeList ProcessedChangeList
        {
            get { return m_pProcessedChangeList; }
            set
            {
                if (m_pProcessedChangeList != value)
                {
                    m_pProcessedChangeList = value;
                }
            }
        }

        public CDRDATADBLib.ICDRChangeList UndoChangeList
        {
            get { return m_pUndoChangeList; }
            set
            {
                if (m_pUndoChangeList != value)
                {
                    m_pUndoChangeList = value;
                }
            }
        }

        /// <summary>
        /// Always returns the original copy, never the smooth or sharp one. This is the image that
        /// events, sizing and calibration use.
        /// </summary>
        public CDRDATADBLib.ICDRImage CDRImage
        {
            get
            {
                m_CDRImage = m_CDRImageOriginal;
                return m_CDRImageOriginal;
            }
        }

        private CDRDATADBLib.ICDRImage CDRImageOriginal
        {
            get
            {
                return m_CDRImageOriginal;
            }
            set
            {
                if (m_CDRImageOriginal != value)
                {
                    m_CDRImageOriginal = value;
                }
            }
        }

        public CDRDATADBLib.ICDRImage CDRImageSmooth
        {
            get
            {
                return m_CDRImageSmooth;
            }
            set
            {
                if (m_CDRImageSmooth != value)
                {
                    m_CDRImageSmooth = value;
                }
            }
        }

        public CDRDATADBLib.ICDRImage CDRImageSharp
        {
            get
            {
                return m_CDRImageSharp;
            }
            set
            {
                if (m_CDRImageSharp != value)
                {
                    m_CDRImageSharp = value;
                }
            }
        }


        public string XmlMaximusParams
        {
            get { return m_strXmlMaximusParams; }
            set
            {
                if (m_strXmlMaximusParams != value)
                {
                    m_strXmlMaximusParams = value;
                    OnPropertyChanged("XmlMaximusParams");
                }
            }
        }


        public string XmlMaximusMappingParams
        {
            get { return m_strXmlMaximusMappingParams; }
            set
            {
                if (m_strXmlMaximusMappingParams != value)
                {
                    m_strXmlMaximusMappingParams = value;
                    OnPropertyChanged("XmlMaximusMappingParams");
                }
            }
        }

        public BeltavikUserProfiles UserProfiles
        {
            get
            {
                return m_UserProfiles;
            }
            set
            {
                if (m_UserProfiles != value)
                {
                    m_UserProfiles = value;
                    OnPropertyChanged("UserProfiles");
                }
            }
        }

        public BeltavikUserRepository UserProfilesRepository
        {
            get
            {
                if (m_UserProfilesRepository == null)
                {
                    m_UserProfilesRepository = new BeltavikUserRepository();
                }
                return m_UserProfilesRepository;
            }
        }

        public bool ShowDebugOptions
        {
            get { return m_ShowDebugOptions; }
            set
            {
                if (m_ShowDebugOptions != value)
                {
                    m_ShowDebugOptions = value;
                    OnPropertyChanged("ShowDebugOptions");
                }
            }
        }

        public bool ShowDebugLut
        {
            get { return m_ShowDebugLut; }
            set
            {
                if (m_ShowDebugLut != value)
                {
                    m_ShowDebugLut = value;
                    OnPropertyChanged("ShowDebugLut");
                }
            }
        }

        /// <summary>
        /// Changing demo mode reapplies the change list at once, so the display reflects the new
        /// mode before bindings are notified.
        /// </summary>
        public bool DemoMode
        {
            get { return m_DemoMode; }
            set
            {
                if (m_DemoMode != value)
                {
                    m_DemoMode = value;
                    ApplyChangeListWPF();
                    OnPropertyChanged("DemoMode");
                }
            }
        }

        /// <summary>
        /// Read each time it is asked. It is true while demo mode is on or while the Shift key is
        /// held at the moment of reading.
        /// </summary>
        public bool DemoModeAvailable
        {
            get { return DemoMode || (Keyboard.Modifiers & ModifierKeys.Shift) != 0; }
        }

        /// <summary>
        /// Derived from whether a sharp image is displayed, not from HasBlender. The two can differ
        /// while a refresh is still pending.
        /// </summary>
        public bool IsBlenderEnabled
        {
            get
            {
                return imageSourceSharp.Source != null;
            }
        }


        /// <summary>
        /// Created lazily, so reading it never returns null unless null is assigned explicitly.
        /// </summary>
        public MeasurementData Measurements
        {
            get
            {
                if (m_Measurements == null)
                {
                    m_Measurements = new MeasurementData();
                }
                return m_Measurements;
            }
            set
            {
                if (m_Measurements != value)
                {
                    m_Measurements = value;
                    OnPropertyChanged("Measurements");
                }
            }
        }

        public bool ShowExposureAdvisorAfterAcquisition
        {
            get { return m_bShowExposureAdvisorAfterAcquisition; }
            set
            {
                if (m_bShowExposureAdvisorAfterAcquisition != value)
                {
                    m_bShowExposureAdvisorAfterAcquisition = value;
                    OnPropertyChanged("ShowExposureAdvisorAfterAcquisition");
                }
            }
        }

        public bool ShowMeasureText
        {
            get { return m_bShowMeasureText; }
            set
            {
                if (m_bShowMeasureText != value)
                {
                    m_bShowMeasureText = value;
                    OnPropertyChanged("ShowMeasureText");
                }
            }
        }

        /// <summary>
        /// When true, translation changes do not raise TranslateChanged, but note positions are
        /// still recomputed.
        /// </summary>
        private bool SuppressTranslateEvents { get; set; }

        //when the transaltion changes for any reason, do this.
        private void translateTransform_Changed(object sender, EventArgs e)
        {
            if (!SuppressTranslateEvents)
            {
                if (TranslateChanged != null)
                {
                    TranslateChanged(this, this.translateTransform.X, this.translateTransform.Y);
                }
            }
            RecomputeNotePosition();
        }

        private bool SuppressZoomScaleEvents { get; set; }
        #endregion public properties

    }
}
