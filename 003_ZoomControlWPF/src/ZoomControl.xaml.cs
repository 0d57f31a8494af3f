using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using CDRDATADBLib;
using ZoomControlWPF.Shaders;
using System.Windows.Input;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Media.Animation;
using ZoomControlWPF.Utilities;
using ZoomControlWPF.BeltavikUsers;
using ZoomControlWPF.Measurement;
using System.Globalization;
using ZoomControlWPF.Highlight;
using System.ComponentModel;

namespace ZoomControlWPF
{
    /// <summary>
    /// Interaction logic for ZoomControl.xaml
    /// </summary>
    public partial class ZoomControl : UserControl, INotifyPropertyChanged, IDisposable
    {
        #region Culture Code
        private void SetApplicationCulture()
        {
            // Registry.GetValue returns the default when the value is missing, but null when the
            // key itself is absent. A null or unknown culture name makes CultureInfo throw, and
            // the catch keeps the thread's existing cultures.
            string sCulture = (string)Microsoft.Win32.Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Melretra Technologies, Inc.\CDR\Language", "Culture", "en-US");

            // keep the last one safe
            try
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(sCulture);
                Thread.CurrentThread.CurrentCulture = new CultureInfo(sCulture);
            }
            catch
            { }
        }
        #endregion Culture Code

        #region Event Management

        private PropertyChangedEventHandler PropertyChangedEventDelegate;

        // add/remove methods are thread safe to prevent
        // contention  
        public event PropertyChangedEventHandler PropertyChanged
        {
            // Synchronized locks on the instance, so adds and removes from different threads do
            // not lose each other's handlers.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { PropertyChangedEventDelegate += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { PropertyChangedEventDelegate -= value; }
        }

        // this method does not need to block because
        // the delegate is itself thread safe 
        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChangedEventDelegate != null)
                PropertyChangedEventDelegate(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion Event Management

        #region Dependency Properties

        // Each property is registered under its CLR wrapper's name, with the wrapper's type and its change callback.
        public static readonly DependencyProperty AnnotationsModeVisibilityProperty = DependencyProperty.Register("AnnotationsModeVisibility", typeof(bool), typeof(ZoomControl), new PropertyMetadata(false, OnAnnotationsModeVisibilityChanged));
        public static readonly DependencyProperty BlendWeightProperty = DependencyProperty.Register("BlendWeight", typeof(double), typeof(ZoomControl), new PropertyMetadata(0.0, OnBlendWeightChanged));
        public static readonly DependencyProperty BlenderRowPositionProperty = DependencyProperty.Register("BlenderRowPosition", typeof(int), typeof(ZoomControl), new PropertyMetadata(0, OnBlenderRowPositionChanged));
        public static readonly DependencyProperty BrightnessProperty = DependencyProperty.Register("Brightness", typeof(double), typeof(ZoomControl), new PropertyMetadata(0.0, OnBrightnessChanged));
        public static readonly DependencyProperty ColorizeProperty = DependencyProperty.Register("Colorize", typeof(bool), typeof(ZoomControl), new PropertyMetadata(false, OnColorizeChanged));
        public static readonly DependencyProperty ContrastProperty = DependencyProperty.Register("Contrast", typeof(double), typeof(ZoomControl), new PropertyMetadata(1.0, OnContrastChanged));
        public static readonly DependencyProperty FlashlightBeamSizeProperty = DependencyProperty.Register("FlashlightBeamSize", typeof(BEAM_SIZE), typeof(ZoomControl), new PropertyMetadata(default(BEAM_SIZE)));
        public static readonly DependencyProperty FlashlightOffProperty = DependencyProperty.Register("FlashlightOff", typeof(bool), typeof(ZoomControl), new PropertyMetadata(false, OnFlashlightOffChanged));
        public static readonly DependencyProperty FlashlightOperationProperty = DependencyProperty.Register("FlashlightOperation", typeof(FLASHLIGHT_OPERATION), typeof(ZoomControl), new PropertyMetadata(default(FLASHLIGHT_OPERATION)));
        public static readonly DependencyProperty FlashlightSuspendedProperty = DependencyProperty.Register("FlashlightSuspended", typeof(bool), typeof(ZoomControl), new PropertyMetadata(false));
        public static readonly DependencyProperty FlipHorizontalProperty = DependencyProperty.Register("FlipHorizontal", typeof(bool), typeof(ZoomControl), new PropertyMetadata(false, OnFlipHorizontalChanged));
        public static readonly DependencyProperty FlipVerticalProperty = DependencyProperty.Register("FlipVertical", typeof(bool), typeof(ZoomControl), new PropertyMetadata(false, OnFlipVerticalChanged));
        public static readonly DependencyProperty HasBlenderProperty = DependencyProperty.Register("HasBlender", typeof(bool), typeof(ZoomControl), new PropertyMetadata(false, OnHasBlenderChanged));
        public static readonly DependencyProperty HighlightProperty = DependencyProperty.Register("Highlight", typeof(bool), typeof(ZoomControl), new PropertyMetadata(false, OnHighlightChanged));
        public static readonly DependencyProperty HighlightThresholdProperty = DependencyProperty.Register("HighlightThreshold", typeof(long), typeof(ZoomControl), new PropertyMetadata(0L, OnHighlightThresholdChanged));
        public static readonly DependencyProperty InvertedLutProperty = DependencyProperty.Register("InvertedLut", typeof(bool), typeof(ZoomControl), new PropertyMetadata(false, OnInvertedLutChanged));
        public static readonly DependencyProperty MeasureLineColorBrushProperty = DependencyProperty.Register("MeasureLineColorBrush", typeof(Brush), typeof(ZoomControl), new PropertyMetadata(null));
        public static readonly DependencyProperty MouseModeProperty = DependencyProperty.Register("MouseMode", typeof(MOUSE_MODE), typeof(ZoomControl), new PropertyMetadata(MOUSE_MODE.MOUSE_MODE_NONE, OnMouseModeChanged));
        public static readonly DependencyProperty NegativeProperty = DependencyProperty.Register("Negative", typeof(bool), typeof(ZoomControl), new PropertyMetadata(false, OnNegativeChanged));
        public static readonly DependencyProperty NoteProperty = DependencyProperty.Register("Notes", typeof(bool), typeof(ZoomControl), new PropertyMetadata(false));
        public static readonly DependencyProperty NotesExtProperty = DependencyProperty.Register("NotesMode", typeof(NOTES_MODE), typeof(ZoomControl), new PropertyMetadata(default(NOTES_MODE), OnNotesModeChanged));
        public static readonly DependencyProperty RotateProperty = DependencyProperty.Register("Rotate", typeof(double), typeof(ZoomControl), new PropertyMetadata(0.0, OnRotateChanged));
        public static readonly DependencyProperty ShowBlenderProperty = DependencyProperty.Register("ShowBlender", typeof(bool), typeof(ZoomControl), new PropertyMetadata(false, OnShowBlenderChanged));
        public static readonly DependencyProperty ShowExposureAdvisorProperty = DependencyProperty.Register("ShowExposureAdvisor", typeof(bool), typeof(ZoomControl), new PropertyMetadata(false));
        public static readonly DependencyProperty ShowGridProperty = DependencyProperty.Register("ShowGrid", typeof(bool), typeof(ZoomControl), new PropertyMetadata(false));
        public static readonly DependencyProperty ShowMiniZoomRectProperty = DependencyProperty.Register("ShowMiniZoomRect", typeof(bool), typeof(ZoomControl), new PropertyMetadata(false));
        public static readonly DependencyProperty ShowTicksProperty = DependencyProperty.Register("ShowTicks", typeof(bool), typeof(ZoomControl), new PropertyMetadata(false));
        public static readonly DependencyProperty TextDistanceForegroundProperty = DependencyProperty.Register("TextDistanceForegroundBrush", typeof(Brush), typeof(ZoomControl), new PropertyMetadata(null));
        public static readonly DependencyProperty ZoomScaleProperty = DependencyProperty.Register("ZoomScale", typeof(double), typeof(ZoomControl), new PropertyMetadata(1.0, OnZoomScaleChanged));

        #endregion Dependency Properties

        #region Constructor and Destructor
        /// <summary>
        /// Main constructor
        /// </summary>
        public ZoomControl()
        {
            // Runs before InitializeComponent so the XAML is loaded under the configured culture.
            SetApplicationCulture();

            InitializeComponent();
            // Needs the elements created by InitializeComponent.
            setMouseModeCursor(this.MouseMode, false);

            // Initialize member variables
            ClearCDRImages();
            m_IsMultiMeasureTracking = false;

            // User Profiles
            try
            {
                // If the repository throws, UserProfiles stays unset and the control runs without
                // per-user preferences. The teardown code checks it for null.
                UserProfiles = UserProfilesRepository.UserProfiles;
                UserProfiles.PropertyChanged += UserProfiles_PropertyChanged;
            }
            catch(Exception)
            {

            }
        }

        #region Dispose Functionality

        // May be called before GC for Forward & Back
        public void Dispose()
        {
            // User Profiles
            if (UserProfiles != null)
            {
                if (UserProfilesRepository != null)
                {
                    // Records the current user and task in the repository before this control lets
                    // go of the profiles.
                    UserProfilesRepository.LastUser = UserProfiles.CurrentUser;
                    UserProfilesRepository.LastTask = UserProfiles.CurrentTask;
                }

                // Unsubscribing stops later profile changes from calling into a torn-down control.
                UserProfiles.PropertyChanged -= UserProfiles_PropertyChanged;
            }
            UserProfiles = null;

            if (m_thread != null)
            {
                // Join blocks until the worker has ended, so the worker no longer uses the COM
                // images and change lists released below.
                m_thread.Abort();
                m_thread.Join();
                m_thread = null;
            }

            // FinalReleaseComObject drops the wrapper's reference count to zero. Any later call
            // through the same reference throws, which is why the fields are set to null
            // afterwards. CDRImage is the original image's wrapper, so it is released once.
            if (CDRImage != null)
                Marshal.FinalReleaseComObject(CDRImage);
            else if (CDRImageOriginal != null)
                Marshal.FinalReleaseComObject(CDRImageOriginal);
            if (CDRImageSharp != null)
                Marshal.FinalReleaseComObject(CDRImageSharp);
            if (CDRImageSmooth != null)
                Marshal.FinalReleaseComObject(CDRImageSmooth);

            // The change lists may be managed lists, which hold no COM reference to release.
            if (OriginalChangeList != null && Marshal.IsComObject(OriginalChangeList))
                Marshal.FinalReleaseComObject(OriginalChangeList);
            if (ProcessedChangeList != null && Marshal.IsComObject(ProcessedChangeList))
                Marshal.FinalReleaseComObject(ProcessedChangeList);
            if (UndoChangeList != null && Marshal.IsComObject(UndoChangeList))
                Marshal.FinalReleaseComObject(UndoChangeList);

            CDRImageOriginal = null;
            CDRImageSharp = null;
            CDRImageSmooth = null;
            OriginalChangeList = null;
            ProcessedChangeList = null;
            UndoChangeList = null;
        }

        #endregion Dispose Functionality

        #endregion Constructor and Destructor

        #region ZoomControl Events

        /// <summary>
        /// Zoom Control loaded event handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void zoomControl_Loaded(object sender, RoutedEventArgs e)
        {
            // These shader flags use 1 for on and -1 for off. The colorize LUT resource is picked
            // from InvertedLut, while the colorize effect's own pixel inversion stays off. Loaded
            // runs each time the control enters the tree, so these settings are reapplied then.
            brightnessContrastEffect.InvertPixels = InvertedLut ? 1 : -1;
            colorizeEffect.Lut = (Brush)FindResource(InvertedLut ? "colorizeLut" : "colorizeLutInverted");
            colorizeEffect.InvertPixels = -1;

            AnnotationsModeVisibility = true;

            // Check preferences
            try
            {
                // Set before anything can throw, so a missing file or a bad entry leaves debug
                // options off.
                ShowDebugOptions = false;
                CDRXMLFile cXMLFile = new CDRXMLFile();
                cXMLFile.LoadXMLSettings();
                string strRegPath = "Software\\Melretra Technologies, Inc.\\CDR\\ZoomControlWPF";

                // Show Debug Options
                string strShowDebugOptions = cXMLFile.GetSetting(strRegPath, "ShowDebugOptions");
                if (strShowDebugOptions != null)
                    ShowDebugOptions = int.Parse(strShowDebugOptions) == 0 ? false : true;

                // Bitmap scaling mode
                string strBitmapScaling = cXMLFile.GetSetting(strRegPath, "BitmapScalingMode");
                if (strBitmapScaling != null)
                {
                    // Unrecognized names fall through with LowQuality, which is still applied to
                    // both images.
                    BitmapScalingMode bitmapScaleMode = BitmapScalingMode.LowQuality;
                    switch (strBitmapScaling)
                    {
                        // In WPF, Fant and HighQuality are the same enum value, as are Linear and
                        // LowQuality, so the older and newer names map alike.
                        case "Fant":
                            bitmapScaleMode = BitmapScalingMode.HighQuality;
                            break;
                        case "HighQuality":
                            bitmapScaleMode = BitmapScalingMode.HighQuality;
                            break;
                        case "Linear":
                            bitmapScaleMode = BitmapScalingMode.LowQuality;
                            break;
                        case "LowQuality":
                            bitmapScaleMode = BitmapScalingMode.LowQuality;
                            break;
                        case "NearestNeighbor":
                            bitmapScaleMode = BitmapScalingMode.NearestNeighbor;
                            break;
                        default:
                            break;
                    }

                    // Both image layers get the same scaling mode.
                    RenderOptions.SetBitmapScalingMode(imageSourceSmooth, bitmapScaleMode);
                    RenderOptions.SetBitmapScalingMode(imageSourceSharp, bitmapScaleMode);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Zoom Control unloaded event handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void zoomControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // Animations are stopped before the images and pixel buffers are dropped.
            DisableZoomAnimation();
            DisableTranslateAnimation();

            // Drops the pixel copy made when flashlight mode was entered.
            flashControl.FlashVisual = null;
            flashControl.DataPixels = null;

            // User Profiles
            if (UserProfiles != null)
            {
                if (UserProfilesRepository != null)
                {
                    UserProfilesRepository.LastUser = UserProfiles.CurrentUser;
                    UserProfilesRepository.LastTask = UserProfiles.CurrentTask;
                }

                UserProfiles.PropertyChanged -= UserProfiles_PropertyChanged;
            }
            // With UserProfiles null, a later Dispose skips the profile save and the unsubscribe.
            UserProfiles = null;

            // Unlike Dispose, this leaves the change lists and the worker thread alone. CDRImage
            // is the original image's wrapper, so it is released once.
            if (CDRImage != null)
                Marshal.FinalReleaseComObject(CDRImage);
            else if (CDRImageOriginal != null)
                Marshal.FinalReleaseComObject(CDRImageOriginal);
            if (CDRImageSharp != null)
                Marshal.FinalReleaseComObject(CDRImageSharp);
            if (CDRImageSmooth != null)
                Marshal.FinalReleaseComObject(CDRImageSmooth);

            CDRImageOriginal = null;
            CDRImageSharp = null;
            CDRImageSmooth = null;

            m_annotationsBitmapSource = null;
        }

        /// <summary>
        /// Reacts to changes of the user profiles: shows the preferences of the current user and task,
        /// or saves them when the users, tasks or preferences change.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UserProfiles_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A change of the selected user or task only redisplays. Changes to the user or task
            // lists or to the preferences are saved.
            switch (e.PropertyName)
            {
                case "CurrentUser":
                case "CurrentTask":
                    DisplayCurrentUserTaskPreferences();
                    break;
                case "Users":
                case "Tasks":
                case "Preferences":
                    SaveCurrentUserTaskPreferences();
                    break;
                default:
                    break;
            }
        }

        #endregion ZoomControl Events

        #region Properties

        /// <summary>
        /// Public setter and getter for the Profile data class.  This class handles the Profile functionality.
        /// </summary>
        public ProfileData profileData
        {
            get
            {
                // Created on first read, so the getter never returns null. The setter raises
                // PropertyChanged only for a different reference. Null may be stored, but the next
                // read replaces it with a new object.
                if (m_Profile == null)
                    m_Profile = new ProfileData();

                return m_Profile;
            }

            set
            {
                if (m_Profile != value)
                {
                    m_Profile = value;
                    OnPropertyChanged("profileData");
                }
            }
        }

        /// <summary>
        /// Public setter and getter for the ProfilePositionInfo class.  This class handles the Profile line position and angle.
        /// </summary>
        public ProfilePositionInfo profilePositionInfo
        {
            get
            {
                // Same lazy creation. The setter raises the notification on every assignment, even
                // of the same object.
                if (m_ProfilePositionInfo == null)
                    m_ProfilePositionInfo = new ProfilePositionInfo();

                return m_ProfilePositionInfo;
            }

            set
            {
                m_ProfilePositionInfo = value;
                OnPropertyChanged("profilePositionInfo");
            }
        }

        #region Flashlight Operation

        /// <summary>
        /// Holds the current flashlight operation mode.  It should only be set to one the defined operations in the FLASHLIGHT_OPERATION enum.
        /// </summary>
        [Description("The FlashlightOperation is used to control the processing operation under flashlight control. Values should be one of the defined FLASLIGHT_OPERATION enums.")]
        [Category("ZoomControl Properties")]
        [DisplayName("FlashlightOperation")]
        public FLASHLIGHT_OPERATION FlashlightOperation
        {
            get
            {
                return (FLASHLIGHT_OPERATION)GetValue(FlashlightOperationProperty);
            }

            set
            {
                SetValue(FlashlightOperationProperty, value);
            }
        }

        [Description("The FlashlightBeamSize is used to control the size of flashlight control. Values should be one of the defined BEAM_SIZE enums.")]
        [Category("ZoomControl Properties")]
        [DisplayName("FlashlightBeamSize")]
        public BEAM_SIZE FlashlightBeamSize
        {
            get
            {
                return (BEAM_SIZE)GetValue(FlashlightBeamSizeProperty);
            }

            set
            {
                SetValue(FlashlightBeamSizeProperty, value);
            }
        }

        public bool FlashlightSuspended
        {
            get { return (bool)GetValue(FlashlightSuspendedProperty); }
            set { SetValue(FlashlightSuspendedProperty, value); }
        }

        public bool FlashlightOff
        {
            get { return (bool)GetValue(FlashlightOffProperty); }
            set { SetValue(FlashlightOffProperty, value); }
        }

        private static void OnFlashlightOffChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ZoomControl ctrl = (ZoomControl)d;

            if (ctrl == null)
                return;

            // Setting FlashlightOff while in flashlight mode switches to zoom. That runs
            // OnMouseModeChanged, which sets FlashlightOff back to false and re-enters this
            // handler with the mode already zoom. So in flashlight mode, setting it to true ends
            // with the flashlight gone and the flag false again.
            if (ctrl.MouseMode == MOUSE_MODE.MOUSE_MODE_FLASHLIGHT)
                ctrl.MouseMode = MOUSE_MODE.MOUSE_MODE_ZOOM;

            ctrl.setMouseModeCursor(ctrl.MouseMode, false);
        }

        private bool m_FlashlightContextMenuShow = false;
        public bool FlashlightContextMenuShow
        {
            get
            {
                return m_FlashlightContextMenuShow;
            }
            set
            {
                m_FlashlightContextMenuShow = value;
                ContextMenu contextMenu = (ContextMenu)(FindResource("flashlightContextMenu"));
                if (contextMenu != null)
                {
                    contextMenu.PlacementTarget = this;
                    contextMenu.IsOpen = value;
                }
            }
        }

        #endregion Flashlight Operation

        #region Measurement Support

        public Brush MeasureLineColorBrush
        {
            get { return (Brush)GetValue(MeasureLineColorBrushProperty); }
            set { SetValue(MeasureLineColorBrushProperty, value); }
        }

        public Brush TextDistanceForegroundBrush
        {
            get { return (Brush)GetValue(TextDistanceForegroundProperty); }
            set { SetValue(TextDistanceForegroundProperty, value); }
        }

        #endregion Measurement Support

        #region Zoom Scaling

        [Description("ZoomScale property is used to adjust the amount of scaling applied to the displayed image.  The default of 1.0 represents no scaling. Values less than 1 shrink the image, while values greater than 1 expand the image.")]
        [Category("ZoomControl Properties")]
        [DisplayName("Zoom")]
        public double ZoomScale
        {
            get
            {
                return (double)GetValue(ZoomScaleProperty);
            }

            set
            {
                // Enforce the requirement that the zoom scale must be between 0.2 and 30.0.  Without this step we
                // would get an exception when we applied the scaling to the scaleTransform object later.
                value = Math.Min(value, 30.0);
                // Example: 50 is stored as 30, and 0.1 as 0.2.
                value = Math.Max(value, 0.2);

                SetValue(ZoomScaleProperty, value);
            }
        }

        private static void OnZoomScaleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ZoomControl ctrl = (ZoomControl)d;
            // Values set through SetValue, bindings or animations bypass the clamp in the CLR
            // setter, so it is applied again here. Only the transform is clamped: animating
            // ZoomScale to 40 leaves the property at 40 while the transform uses 30.
            double NewValue = (double)e.NewValue;

            // Enforce the requirement that the zoom scale must be between 0.2 and 30.0.  Without this step we
            // would get an exception when we applied the scaling to the scaleTransform object below.
            NewValue = Math.Min(NewValue, 30.0);
            NewValue = Math.Max(NewValue, 0.2);

            ScaleTransform scaleTransform = ctrl.scaleTransform;
            if (scaleTransform != null)
            {
                // Only the ScaleX write runs with SuppressZoomScaleEvents set. The earlier value
                // is put back before ScaleY is written, so a caller that had already set the flag
                // keeps it, and the ScaleY write runs under the caller's own setting.
                bool bWasSuppressed = ctrl.SuppressZoomScaleEvents;
                ctrl.SuppressZoomScaleEvents = true;
                scaleTransform.ScaleX = NewValue;
                ctrl.SuppressZoomScaleEvents = bWasSuppressed;
                scaleTransform.ScaleY = NewValue;
            }
        }
        #endregion Zoom Scaling

        #region Mouse Mode

        
        [Category("ZoomControl Properties")]
        [DisplayName("MouseMode")]
        [Description("The MouseMode is used to control mouse behavior. Values should be one of the defined MOUSE_MODE enums.")]
        public MOUSE_MODE MouseMode
        {
            get
            {
                return (MOUSE_MODE)GetValue(MouseModeProperty);
            }

            set
            {
                SetValue(MouseModeProperty, value);
            }
        }

        private static void OnMouseModeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Save some common values
            ZoomControl ctrl = (ZoomControl)d;
            ctrl.setMouseModeCursor((MOUSE_MODE)e.NewValue, ctrl.imageGrid.IsMouseCaptured);

            // Flashlight Mode
            if ((MOUSE_MODE)e.NewValue == MOUSE_MODE.MOUSE_MODE_FLASHLIGHT)
            {
                Image bitmapImage = ctrl.GetDisplayPicture(ctrl.imageStack);
                BitmapSource bitmapSrc = (BitmapSource)bitmapImage.Source;

                // Copy the source bitmap pixels into the flashlight
                int nBytesPerPixel = (bitmapSrc.Format.BitsPerPixel + 7) / 8;
                // The byte count above rounds bits up to whole bytes: 8 bpp gives 1, 24 gives 3,
                // 32 gives 4. For 1000 x 800 pixels at 32 bpp, the stride is 4000 and the buffer
                // is 3,200,000 bytes. CopyPixels needs the buffer to hold the stride times the
                // number of rows, counted in pixels whatever the bitmap's DPI.
                ctrl.flashControl.DataPixelsSizes = new Size(bitmapSrc.PixelWidth, bitmapSrc.PixelHeight);
                ctrl.flashControl.DataPixels = new byte[bitmapSrc.PixelWidth * bitmapSrc.PixelHeight * nBytesPerPixel];
                bitmapSrc.CopyPixels(ctrl.flashControl.DataPixels, bitmapSrc.PixelWidth * nBytesPerPixel, 0);
                // Freeze makes the source read-only from here on.
                bitmapImage.Source.Freeze();
                ctrl.flashControl.FlashVisual = bitmapImage;
            }
            else if ((MOUSE_MODE)e.NewValue == MOUSE_MODE.MOUSE_MODE_MEASURE_CALIB)
            {
                // Entering calibration starts with no existing measurements.
                ctrl.Measurements.Clear();
            }

            // Clear Flashlight if it was previously in MOUSE_MODE_FLASHLIGHT
            if ((MOUSE_MODE)e.OldValue == MOUSE_MODE.MOUSE_MODE_FLASHLIGHT)
            {
                ctrl.flashControl.FlashVisual = null;
                ctrl.flashControl.DataPixels = null;
                // Reset so the flashlight is on the next time flashlight mode is entered.
                ctrl.FlashlightOff = false;
            }

            // Call the mouse mode changed delegtate
            if (ctrl.MouseModeChanged != null)
                ctrl.MouseModeChanged(ctrl, ctrl.MouseMode);
        }
        #endregion Mouse Mode

        #region Notes Ext Mode

        public NOTES_MODE NotesMode
        {
            get
            {
                return (NOTES_MODE)GetValue(NotesExtProperty);
            }

            set
            {
                SetValue(NotesExtProperty, value);
            }
        }

        private static void OnNotesModeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Save some common values
            ZoomControl ctrl = (ZoomControl)d;
            // Only the cursor depends on the notes mode here.
            ctrl.setMouseModeCursor(ctrl.MouseMode, ctrl.imageGrid.IsMouseCaptured);
        }
        #endregion Notes Ext Mode

        #region Brightness

        /// <summary>
        /// Public property for the brightness.
        /// </summary>
        [Description("The Brightness property varies from -1 to 1 with a default of 0.")]
        [Category("ZoomControl Properties")]
        [DisplayName("Brightness")]
        public double Brightness
        {
            get
            {
                return (double)GetValue(BrightnessProperty);
            }

            set
            {
                SetValue(BrightnessProperty, value);
            }
        }

        private static void OnBrightnessChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ZoomControl ctrl = (ZoomControl)d;
            try
            {
                BrightnessContrastEffect bcEffect = ctrl.brightnessContrastEffect;
                // No range check is made; the value goes to the shader as is. Both values are
                // passed so the callback always gets the current pair. Exceptions from the shader
                // or the callback are swallowed.
                bcEffect.Brightness = (double)e.NewValue;
                if (ctrl.BrightnessContrastChanged != null)
                { ctrl.BrightnessContrastChanged(ctrl, bcEffect.Brightness, bcEffect.Contrast); }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Public property for the contrast.
        /// </summary>
        [Description("The Contrast property varies from 0 to infinity with a default of 1.")]
        [Category("ZoomControl Properties")]
        [DisplayName("Contrast")]
        public double Contrast
        {
            get
            {
                return (double)GetValue(ContrastProperty);
            }

            set
            {
                SetValue(ContrastProperty, value);
            }
        }

        private static void OnContrastChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ZoomControl ctrl = (ZoomControl)d;

            try
            {
                BrightnessContrastEffect bcEffect = ctrl.brightnessContrastEffect;
                bcEffect.Contrast = (double)e.NewValue;
                if (ctrl.BrightnessContrastChanged != null)
                { ctrl.BrightnessContrastChanged(ctrl, bcEffect.Brightness, bcEffect.Contrast); }
            }
            catch (Exception)
            { }
        }
        #endregion Brightness

        #region Negative

        /// <summary>
        /// Public property for the Negative (invert) boolean.
        /// </summary>
        [Description("Negative property is used to enable or disable the LUT inversion")]
        [Category("ZoomControl Properties")]
        [DisplayName("Negative")]
        public bool Negative
        {
            get
            {
                return (bool)GetValue(NegativeProperty);
            }

            set
            {
                SetValue(NegativeProperty, value);
            }
        }

        private static void OnNegativeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ZoomControl ctrl = (ZoomControl)d;
            bool bNewVal = (bool)e.NewValue;
            // 1 means inverted and -1 normal, the same flag convention as the other shader
            // settings.
            ctrl.brightnessContrastEffect.Negative = bNewVal ? 1 : -1;

            // Call the negative changed delegtate
            if (ctrl.NegativeChanged != null)
                ctrl.NegativeChanged(ctrl, bNewVal);
        }
        #endregion Negative

        #region FlipHorizontal

        /// <summary>
        /// Public property for the FlipHorizontal boolean.
        /// </summary>
        [Description("FlipHorizontal property is used to flip the image left to right")]
        [Category("ZoomControl Properties")]
        [DisplayName("FlipHorizontal")]
        public bool FlipHorizontal
        {
            get
            {
                return (bool)GetValue(FlipHorizontalProperty);
            }

            set
            {
                SetValue(FlipHorizontalProperty, value);
            }
        }

        private static void OnFlipHorizontalChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ZoomControl ctrl = (ZoomControl)d;
            // The new value is not read. Each change negates the current scale once, so the flip
            // stays in step only because WPF calls this handler just when the value actually
            // changes.
            bool newFlipH = (bool)e.NewValue;
            ScaleTransform scaleTransform = ctrl.scaleViewboxTransform;
            if (scaleTransform != null)
            {
                // Odd multiples of 90 degrees swap the screen axes, so a horizontal flip negates
                // ScaleY instead of ScaleX. The division truncates: 90 gives 1 (odd, ScaleY), 135
                // gives 1 (odd), 180 gives 2 (ScaleX), 45 gives 0 (ScaleX), and -90 gives -1,
                // whose low bit is also set.
                bool isRotated = ((int)(ctrl.Rotate / 90) & 1) == 1;
                if (isRotated)
                {
                    scaleTransform.ScaleY = -scaleTransform.ScaleY;
                }
                else
                {
                    scaleTransform.ScaleX = -scaleTransform.ScaleX;
                }
            }
        }
        #endregion FlipHorizontal

        #region FlipVertical

        /// <summary>
        /// Public property for the FlipVertical boolean.
        /// </summary>
        [Description("FlipVertical property is used to flip the image top to bottom")]
        [Category("ZoomControl Properties")]
        [DisplayName("FlipVertical")]
        public bool FlipVertical
        {
            get
            {
                return (bool)GetValue(FlipVerticalProperty);
            }

            set
            {
                SetValue(FlipVerticalProperty, value);
            }
        }

        private static void OnFlipVerticalChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ZoomControl ctrl = (ZoomControl)d;
            bool newFlipV = (bool)e.NewValue;
            ScaleTransform scaleTransform = ctrl.scaleViewboxTransform;
            if (scaleTransform != null)
            {
                // Same axis swap as in the horizontal flip, with the roles reversed: at an odd
                // number of quarter turns a vertical flip negates ScaleX.
                bool isRotated = ((int)(ctrl.Rotate / 90) & 1) == 1;
                if (isRotated)
                {
                    scaleTransform.ScaleX = -scaleTransform.ScaleX;
                }
                else
                {
                    scaleTransform.ScaleY = -scaleTransform.ScaleY;
                }
            }
        }
        #endregion FlipVertical

        #region Rotate

        /// <summary>
        /// Public property for the rotation angle.
        /// </summary>
        [Description("Rotate property is used to rotate the image an arbitrary number of degrees")]
        [Category("ZoomControl Properties")]
        [DisplayName("Rotate")]
        public double Rotate
        {
            get
            {
                return (double)GetValue(RotateProperty);
            }

            set
            {
                SetValue(RotateProperty, value);
                // Raised in addition to the dependency property change, and only when the value is
                // set through this setter, not through bindings or SetValue.
                OnPropertyChanged("Rotate");
            }
        }

        private static void OnRotateChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ZoomControl ctrl = (ZoomControl)d;
            double newAngle = (double)e.NewValue;
            RotateTransform rotateTransform = ctrl.rotateViewboxTransform;
            if (rotateTransform != null)
            {
                // Only the angle is set here. A flip already applied stays on the scale axis that
                // was chosen from the rotation in effect when the flip changed.
                rotateTransform.Angle = newAngle;
            }
        }
        #endregion Rotate

        #region ShowGrid

        /// <summary>
        /// Public property for the ShowGrid boolean.
        /// </summary>
        [Description("ShowGrid property is used to show or hide the grid lines")]
        [Category("ZoomControl Properties")]
        [DisplayName("ShowGrid")]
        public bool ShowGrid
        {
            get
            {
                return (bool)GetValue(ShowGridProperty);
            }

            set
            {
                SetValue(ShowGridProperty, value);
            }
        }
        #endregion ShowGrid

        #region Notes

        /// <summary>
        /// Public property for the Notes boolean.
        /// </summary>
        [Description("Notes property is used to show or hide the notes icons")]
        [Category("ZoomControl Properties")]
        [DisplayName("Notes")]
        public bool Notes
        {
            get
            {
                return (bool)GetValue(NoteProperty);
            }

            set
            {
                SetValue(NoteProperty, value);
            }
        }
        #endregion Notes

        #region ShowTicks

        /// <summary>
        /// Public property for the ShowTicks boolean.
        /// </summary>
        [Description("ShowTicks property is used to show or hide the tick marks")]
        [Category("ZoomControl Properties")]
        [DisplayName("ShowTicks")]
        public bool ShowTicks
        {
            get
            {
                return (bool)GetValue(ShowTicksProperty);
            }

            set
            {
                SetValue(ShowTicksProperty, value);
            }
        }
        #endregion ShowTicks

        #region Colorize

        /// <summary>
        /// Public property for the Colorize boolean.
        /// </summary>
        [Description("Colorize property is used enable or disable the colorize LUT")]
        [Category("ZoomControl Properties")]
        [DisplayName("Colorize")]
        public bool Colorize
        {
            get
            {
                return (bool)GetValue(ColorizeProperty);
            }

            set
            {
                SetValue(ColorizeProperty, value);
            }
        }

        private static void OnColorizeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ZoomControl ctrl = (ZoomControl)d;
            bool bNewVal = (bool)e.NewValue;
            // Colorize uses 1 and 0, unlike the 1/-1 flags of the inversion settings.
            ctrl.colorizeEffect.Enable = bNewVal ? 1 : 0;

            // Call the Colorize changed delegtate
            if (ctrl.ColorizeChanged != null)
                ctrl.ColorizeChanged(ctrl, bNewVal);
        }
        #endregion Colorize

        #region Highlight

        /// <summary>
        /// Public property for the Highlight boolean.
        /// </summary>
        [Description("Highlight property is used enable or disable Highlight mode")]
        [Category("ZoomControl Properties")]
        [DisplayName("Highlight")]
        public bool Highlight
        {
            get
            {
                return (bool)GetValue(HighlightProperty);
            }

            set
            {
                SetValue(HighlightProperty, value);
            }
        }

        private static void OnHighlightChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ZoomControl ctrl = (ZoomControl)d;
            bool bNewVal = (bool)e.NewValue;

            if (bNewVal)
            {
                // Highlight reuses the colorize effect. The highlight LUT replaces the colorize
                // one and the effect is forced on, whatever Colorize says.
                ctrl.m_Highlight.Initialize();
                ctrl.colorizeEffect.SetLUTValues(ctrl.m_Highlight.LutArray);
                ctrl.colorizeEffect.Enable = 1;
                // Setting MouseMode runs OnMouseModeChanged, which refreshes the cursor and calls
                // the mouse-mode handler.
                ctrl.MouseMode = MOUSE_MODE.MOUSE_MODE_HIGHLIGHT;
            }
            else
            {
                // Clearing the LUT values and restoring Enable from Colorize returns to the state
                // Colorize alone gives.
                ctrl.colorizeEffect.SetLUTValues(null);

                ctrl.colorizeEffect.Enable = ctrl.Colorize ? 1 : 0;
                // Leaving highlight always goes to zoom mode, not to the mode that was active
                // before.
                ctrl.MouseMode = MOUSE_MODE.MOUSE_MODE_ZOOM;
            }
        }

        /// <summary>
        /// Public property for the HighlightThreshold value.
        /// </summary>
        [Description("HighlightThreshold property is used to control the width of the highlighted colors")]
        [Category("ZoomControl Properties")]
        [DisplayName("HighlightThreshold")]
        public long HighlightThreshold
        {
            get
            {
                return (long)GetValue(HighlightThresholdProperty);
            }

            set
            {
                SetValue(HighlightThresholdProperty, value);
            }
        }

        private static void OnHighlightThresholdChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ZoomControl ctrl = (ZoomControl)d;
            // The LUT is rebuilt from the new threshold and pushed to the effect on every change.
            ctrl.m_Highlight.Threshold = (long)e.NewValue;
            ctrl.m_Highlight.BuildHighlightLut();
            ctrl.colorizeEffect.SetLUTValues(ctrl.m_Highlight.LutArray);
        }
        #endregion Highlight

        #region ShowMiniZoomRect

        /// <summary>
        /// Public property for the show mini zoom rect boolean.
        /// </summary>
        [Description("ShowMiniZoomRect property is used to show or hide the mini zoom rectangle")]
        [Category("ZoomControl Properties")]
        [DisplayName("ShowMiniZoomRect")]
        public bool ShowMiniZoomRect
        {
            get
            {
                return (bool)GetValue(ShowMiniZoomRectProperty);
            }

            set
            {
                SetValue(ShowMiniZoomRectProperty, value);
            }
        }
        #endregion ShowMiniZoomRect

        #region ShowExposureAdvisor

        /// <summary>
        /// Public property for the show exposure advisor boolean.
        /// </summary>
        [Description("ShowExposureAdvisor property is used to show or hide the exposure advisor")]
        [Category("ZoomControl Properties")]
        [DisplayName("ShowExposureAdvisor")]
        public bool ShowExposureAdvisor
        {
            get
            {
                return (bool)GetValue(ShowExposureAdvisorProperty);
            }

            set
            {
                SetValue(ShowExposureAdvisorProperty, value);
            }
        }
        #endregion ShowExposureAdvisor

        #region BlendWeight

        /// <summary>
        /// Public property for the Blend weight double.
        /// </summary>
        [Description("BlendWeight property is used to adjust the blending of the enhanced image")]
        [Category("ZoomControl Properties")]
        [DisplayName("BlendWeight")]
        public double BlendWeight
        {
            get
            {
                return (double)GetValue(BlendWeightProperty);
            }

            set
            {
                SetValue(BlendWeightProperty, value);
            }
        }
        #endregion BlendWeight
        #endregion Properties

        #region Event Handle Classes

        #region Add Event Handle Functions  (SET)

        /// <summary>
        /// This function sets the event handler that is called when an image is saved.
        /// </summary>
        /// <param name="pHandler"></param>
        public void SetImageSavedEventHandler(ImageSavedHandler pHandler)
        {
            // Holds one handler. Each call replaces the previous one, and null removes it. The
            // other Set...EventHandler methods work the same way.
            ImageSaved -= ImageSavedEventDelegate;
            ImageSavedEventDelegate = pHandler;
            ImageSaved += pHandler;
        }

        /// <summary>
        /// This function sets the event handler that is called when the associated change list changes.
        /// </summary>
        /// <param name="pHandler"></param>
        public void SetChangeListChangedEventHandler(ChangeListChangedHandler pHandler)
        {
            ChangeListChanged -= ChangeListChangedDelegate;
            ChangeListChangedDelegate = pHandler;
            ChangeListChanged += pHandler;
        }

        /// <summary>
        /// This function sets the event handler that is called when an image is changed (through processing).
        /// </summary>
        /// <param name="pHandler"></param>
        public void SetImageChangedEventHandler(ImageChangedHandler pHandler)
        {
            ImageChanged -= ImageChangedDelegate;
            ImageChangedDelegate = pHandler;
            ImageChanged += pHandler;
        }

        /// <summary>
        /// This function sets the event handler that is called when a new image is loaded.
        /// </summary>
        /// <param name="pHandler"></param>
        public void SetImageLoadedEventHandler(ImageLoadedHandler pHandler)
        {
            ImageLoaded -= ImageLoadedDelegate;
            ImageLoadedDelegate = pHandler;
            ImageLoaded += pHandler;
        }

        /// <summary>
        /// This function sets the event handler that is called when the mouse mode changes.
        /// </summary>
        /// <param name="pHandler"></param>
        public void SetMouseModeChangedEventHandler(MouseModeChangedHandler pHandler)
        {
            MouseModeChanged -= MouseModeChangedEventDelegate;
            MouseModeChangedEventDelegate = pHandler;
            MouseModeChanged += pHandler;
        }

        /// <summary>
        /// This function sets the event handler that is called when the zoom scale changes.
        /// </summary>
        /// <param name="pHandler"></param>
        public void SetZoomScaleChangedEventHandler(ZoomScaleChangedHandler pHandler)
        {
            ZoomScaleChanged -= ZoomScaleChangedEventDelegate;
            ZoomScaleChangedEventDelegate = pHandler;
            ZoomScaleChanged += pHandler;
        }

        /// <summary>
        /// This function sets the event handler that is called when the translation changes.
        /// </summary>
        /// <param name="pHandler"></param>
        public void SetTranslateChangedEventHandler(TranslateChangedHandler pHandler)
        {
            TranslateChanged -= TranslateChangedEventDelegate;
            TranslateChangedEventDelegate = pHandler;
            TranslateChanged += pHandler;
        }

        /// <summary>
        /// This function sets the event handler that is called when the brightness contrast changes.
        /// </summary>
        /// <param name="pHandler"></param>
        public void SetBrightnessContrastChangedEventHandler(BrightnessContrastChangedHandler pHandler)
        {
            BrightnessContrastChanged -= m_BrightnessContrastChangedEventDelegate;
            m_BrightnessContrastChangedEventDelegate = pHandler;
            BrightnessContrastChanged += pHandler;
        }

        /// <summary>
        /// This function sets the event handler that is called when the inversion boolean changes.
        /// </summary>
        /// <param name="pHandler"></param>
        public void SetNegativeChangedEventHandler(NegativeChangedHandler pHandler)
        {
            NegativeChanged -= m_NegativeChangedEventDelegate;
            m_NegativeChangedEventDelegate = pHandler;
            NegativeChanged += pHandler;
        }

        /// <summary>
        /// This function sets the event handler that is called when the colorize boolean changes.
        /// </summary>
        /// <param name="pHandler"></param>
        public void SetColorizeChangedEventHandler(ColorizeChangedHandler pHandler)
        {
            ColorizeChanged -= m_ColorizeChangedEventDelegate;
            m_ColorizeChangedEventDelegate = pHandler;
            ColorizeChanged += pHandler;
        }

        /// <summary>
        /// This function sets the event handler that is called when the measurement changes.
        /// </summary>
        /// <param name="pHandler"></param>
        public void SetMeasurePixelEventHandler(MeasurePixelHandler pHandler)
        {
            MeasurePixelEvent -= MeasurePixelEventDelegate;
            MeasurePixelEventDelegate = pHandler;
            MeasurePixelEvent += pHandler;
        }

        #endregion Add Event Handle Functions

        #region Event Handler Delegates

        /// <summary>
        /// This delegate defines the callback that can be registered when the Image Changed event is called.
        /// </summary>
        /// <param name="sender">The zoom control firing the event.</param>
        /// <param name="image">CDRImage object.</param>
        public delegate void ImageChangedHandler(object sender, ICDRImage image);
        private ImageChangedHandler ImageChangedDelegate;

        /// <summary>
        /// This delegate defines the callback that can be registered when the Image Loaded event is called.
        /// </summary>
        /// <param name="sender">The zoom control firing the event.</param>
        /// <param name="image">CDRImage object.</param>
        public delegate void ImageLoadedHandler(object sender, ICDRImage image);
        private ImageLoadedHandler ImageLoadedDelegate;

        /// <summary>
        /// This delegate defines the callback that can be registered when the Image Saved event is called.
        /// </summary>
        /// <param name="sender">The zoom control firing the event.</param>
        /// <param name="wasImageSaved">True if the changes were saved into the image.</param>
        public delegate void ImageSavedHandler(object sender, bool wasImageSaved);
        private ImageSavedHandler ImageSavedEventDelegate;

        /// <summary>
        /// This delegate defines the callback that can be registered when the Change List Changed event is called.
        /// </summary>
        /// <param name="sender">The zoom control firing the event.</param>
        /// <param name="processedChangeList">The processed change list.</param>
        /// <param name="undoChangeList">The undo change list.</param>
        public delegate void ChangeListChangedHandler(object sender, ICDRChangeList processedChangeList, ICDRChangeList undoChangeList);
        private ChangeListChangedHandler ChangeListChangedDelegate;

        /// <summary>
        /// This delegate defines the callback that can be registered when the Mouse Mode Changed event is called.
        /// </summary>
        /// <param name="sender">The zoom control firing the event.</param>
        /// <param name="mode">MOUSE_MODE enum to indicate the new mode.</param>
        public delegate void MouseModeChangedHandler(object sender, MOUSE_MODE mode);
        private MouseModeChangedHandler MouseModeChangedEventDelegate;

        /// <summary>
        /// This delegate defines the callback that can be registered when the Zoom Scale Changed event is called.
        /// </summary>
        /// <param name="sender">The zoom control firing the event.</param>
        /// <param name="scale">The new scale value</param>
        public delegate void ZoomScaleChangedHandler(object sender, double scale);
        private ZoomScaleChangedHandler ZoomScaleChangedEventDelegate;

        /// <summary>
        /// This delegate defines the callback that can be registered when the Translate X/Y position changes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="horiz">The new horizontal translation</param>
        /// <param name="vert">The new vertical translation</param>
        public delegate void TranslateChangedHandler(object sender, double horiz, double vert);
        private TranslateChangedHandler TranslateChangedEventDelegate;

        /// <summary>
        /// This delegate defines the callback that can be registered when the BrightnessContrast Changed event is called.
        /// </summary>
        /// <param name="sender">The zoom control firing the event.</param>
        /// <param name="bright">New brightness</param>
        /// <param name="contrast">New contrast</param>
        public delegate void BrightnessContrastChangedHandler(object sender, double bright, double contrast);
        private BrightnessContrastChangedHandler m_BrightnessContrastChangedEventDelegate;

        /// <summary>
        /// This delegate defines the callback that can be registered when the Negative Changed event is called.
        /// </summary>
        /// <param name="sender">The zoom control firing the event.</param>
        /// <param name="enable">True if the negative is enabled, false if disabled.</param>
        public delegate void NegativeChangedHandler(object sender, bool enable);
        private NegativeChangedHandler m_NegativeChangedEventDelegate;

        /// <summary>
        /// This delegate defines the callback that can be registered when the Colorize Changed event is called.
        /// </summary>
        /// <param name="sender">The zoom control firing the event.</param>
        /// <param name="enable">True if the colorize is enabled, false if disabled.</param>
        public delegate void ColorizeChangedHandler(object sender, bool enable);
        private ColorizeChangedHandler m_ColorizeChangedEventDelegate;

        /// <summary>
        /// This delegate defines the callback that is called with the image pixel under the mouse and its colour.
        /// </summary>
        public delegate void MeasurePixelHandler(object sender, double x, double y, Color color);
        private MeasurePixelHandler MeasurePixelEventDelegate;

        #endregion Event Handler Delegates

        #endregion Event Handle Classes

        #region Data Members

        #region General Members
        private int m_iAnnotationsColor = 255;
        private PAINTBRUSH_SIZE m_iAnnotationsPenWidth = PAINTBRUSH_SIZE.PAINT_MEDIUM;
        private int m_MeasureLineColor = 225;
        private int m_MeasureTextColor = 225;
        /// <summary>
        /// Created along with the control, so the highlight handlers use it without a null check.
        /// </summary>
        private ZoomControlWPF.Highlight.HighlightHelper m_Highlight = new HighlightHelper();
        private BitmapSource m_annotationsBitmapSource = null;

        private bool m_bSeriesFlipped = false;
        #endregion General Members

        #region Profile Members
        private ProfileData m_Profile;
        private ProfilePositionInfo m_ProfilePositionInfo;
        #endregion Profile Members

        #region ChangeList Members
        /// <summary>
        /// Created along with the control. Dispose releases these with FinalReleaseComObject;
        /// Unloaded does not.
        /// </summary>
        ICDRChangeList m_pOriginalChangeList = new CDRChangeListClass();
        ICDRChangeList m_pProcessedChangeList = new CDRChangeListClass();
        ICDRChangeList m_pUndoChangeList = new CDRChangeListClass();
        #endregion ChangeList Members

        #region Overlay Control Members
        private List<NoteControl> m_NoteControlList = new List<NoteControl>();
        private List<int> m_UndoPosition = new List<int>();
        private string m_strGlobalNote = string.Empty;
        #endregion Overlay Control Members

        #region CDRImage Members
        private ICDRImage m_CDRImage;
        private ICDRImage m_CDRImageOriginal = null;
        private ICDRImage m_CDRImageSmooth = null;
        private ICDRImage m_CDRImageSharp = null;
        #endregion CDRImage Members

        #region User Profiles
        private string m_strXmlMaximusParams = null;
        private string m_strXmlMaximusMappingParams = null;
        private BeltavikUserProfiles m_UserProfiles;
        private BeltavikUserRepository m_UserProfilesRepository;
        private bool m_ShowDebugOptions = false;
        private bool m_ShowDebugLut = false;
        #endregion User Profiles

        #region Demo Mode
        private bool m_DemoMode = false;
        #endregion Demo Mode

        #region Measurements
        private MeasurementData m_Measurements;
        #endregion Measurements

        #region XRay Exposure Advisor
        private bool m_bShowExposureAdvisorAfterAcquisition;
        #endregion XRay Exposure Advisor

        #region Measurement Members
        private bool m_bShowMeasureText;
        #endregion Measurement Members

        #region Mouse Handling
        private Point m_StartImageGrid;
        private Point m_StartImageRoot;
        private Point m_StartZoomControl;
        private double m_ScaleStart;
        private bool m_IsMultiMeasureTracking = false;
        #endregion Mouse Handling

        #region Animation Members
        private DoubleAnimation m_ZoomScaleAnimation;
        private DoubleAnimation m_TranslateXAnimation;
        private DoubleAnimation m_TranslateYAnimation;
        #endregion Animation Members

        #region Threading
        private bool m_bProcessingChangeList;
        private Thread m_thread;
        #endregion Threading

        #endregion Data Members
    }
}
