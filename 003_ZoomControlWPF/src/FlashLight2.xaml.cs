using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Markup;
using ZoomControlWPF.Utilities;
using CDRDATADBLib;
using CDRImageProcessLib;
using ZoomControlWPF.Shaders;

namespace ZoomControlWPF
{
    /// <summary>
    /// Interaction logic for FlashLight2.xaml
    /// </summary>
    public partial class FlashLight2 : UserControl
    {
        //flash operation - invert/magnify
        public static readonly DependencyProperty FlashOperationProperty = DependencyProperty.Register("FlashOperation"
                               , typeof(FLASHLIGHT_OPERATION), typeof(FlashLight2), new UIPropertyMetadata(FLASHLIGHT_OPERATION.FLASHLIGHT_POSITIVE, OnFlashOperationChanged));
        public FLASHLIGHT_OPERATION FlashOperation
        {
            get { return (FLASHLIGHT_OPERATION) GetValue(FlashOperationProperty); }
            set { SetValue(FlashOperationProperty, value); }
        }
        /// <summary>
        /// The LUT brush is chosen only when FlashOperation changes to colorize. InvertedLut has no
        /// change callback, so set it before FlashOperation or the previous brush stays.
        /// </summary>
        static void OnFlashOperationChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            FlashLight2 f2 = (FlashLight2)d;
            if (f2 == null)
                return;
            if (f2.FlashOperation == FLASHLIGHT_OPERATION.FLASHLIGHT_COLORIZE) 
            {
                // When InvertedLut is true the "colorizeLut" resource (black to red) is used,
                // otherwise "colorizeLutInverted", as in the main view: either way, dark parts of
                // the picture become red and bright parts black.
                f2.colorizeEffect.Lut = (Brush)f2.FindResource(f2.InvertedLut ? "colorizeLut" : "colorizeLutInverted");
                f2.colorizeEffect.InvertPixels = -1;
            }
        }
        public static readonly DependencyProperty VisualShiftProperty = DependencyProperty.Register("VisualShift", typeof(Point), typeof(FlashLight2), new UIPropertyMetadata(new Point(), OnVisualShiftChanged));
        public Point VisualShift
        {
            get { return (Point)GetValue(VisualShiftProperty); }
            set { SetValue(VisualShiftProperty, value); }
        }
        /// <summary>
        /// The same point sets the origin of the brush viewbox, the lens-sized block of the image
        /// under the lens, and, for max contrast, the pixel offset into DataPixels. The max-contrast
        /// LUT is rebuilt only here, so it follows lens moves, not operation changes.
        /// </summary>
        static void OnVisualShiftChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            FlashLight2 f2 = d as FlashLight2;
            if (f2 != null)
            {
               
                Point upperCorner = (Point)e.NewValue;
                f2._visualBrush.Viewbox = new Rect(upperCorner, new Size(f2.Width, f2.Height));
                if (f2.FlashOperation == FLASHLIGHT_OPERATION.FLASHLIGHT_MAXCONTRAST)
                {
                    byte[] LUT = f2.CreateMaxContrastLUT(upperCorner);
                    // Null means no sampled pixel fell in 5..249; the effect then keeps its
                    // previous LUT.
                    if (LUT != null)
                        f2.maxcontrastEffect.SetLUTValues(LUT);
                }
            }
        }
        //the visual obtained from the image control
        public static readonly DependencyProperty FlashVisualProperty = DependencyProperty.Register("FlashVisual", typeof(Visual), typeof(FlashLight2), new UIPropertyMetadata(null));
        public Visual FlashVisual
        {
            get { return (Visual)GetValue(FlashVisualProperty); }
            set { SetValue(FlashVisualProperty, value); }
        }
        //for colorize operation - if the colors are to be inverted or identity
        public static readonly DependencyProperty InvertedLutProperty = DependencyProperty.Register("InvertedLut", typeof(bool), typeof(FlashLight2), new UIPropertyMetadata(false));
        public bool InvertedLut
        {
            get { return (bool)GetValue(InvertedLutProperty); }
            set { SetValue(InvertedLutProperty, value); }
        }
        //for maximize contrast operation - the data image for local maximize contrast calculation
        public static readonly DependencyProperty DataPixelsProperty = DependencyProperty.Register("DataPixels", typeof(byte[]), typeof(FlashLight2), new UIPropertyMetadata(null));
        public byte[] DataPixels
        {
            get { return (byte[])GetValue(DataPixelsProperty); }
            set { SetValue(DataPixelsProperty, value); }
        }
        //for maximize contrast operation - the data image size
        public static readonly DependencyProperty DataPixelsSizesProperty = DependencyProperty.Register("DataPixelsSizes", typeof(Size), typeof(FlashLight2), new UIPropertyMetadata(new Size()));
        public Size DataPixelsSizes
        {
            get { return (Size)GetValue(DataPixelsSizesProperty); }
            set { SetValue(DataPixelsSizesProperty, value); }
        }

        public FlashLight2()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Builds a histogram of the first byte of each 4-byte pixel in the Width x Height block at
        /// upperCorner. The block must lie inside DataPixels, or the indexing throws.
        /// </summary>
        public byte[] CreateMaxContrastLUT(Point upperCorner)
        {
            int w = (int)Width;
            int h = (int)Height;
            int sourceWidth = (int)DataPixelsSizes.Width;
            Int64[] histogram = new Int64[256];
            for (int r = 0; r < h; r++)
            {
                // Example: corner (10,20) with source width 512 gives 20*512*4 + 10*4 = 41000.
                int rowStart = ((int)upperCorner.Y + r) * sourceWidth * 4 + ((int)upperCorner.X) * 4;
                for (int c = 0; c < w; c++)
                    histogram[DataPixels[c * 4 + rowStart]]++;
            }
            return ConvertHistogramToLUT(histogram, 256);
        }

       
        /// <summary>
        /// Equalizes only bins 5..249; bins 0..4 and 250..255 take no part in the scaling and are
        /// clamped in the LUT.
        /// </summary>
        private byte[] ConvertHistogramToLUT(Int64[] histogram, int LUTSIZE)
        {

            //Step 1: compute cummulative histogram
            for (int i = 6; i < 250; i++) 
                histogram[i] += histogram[i - 1];

            //transform range 5-250
            double total = histogram[249];
            if (total == 0)
                return null;

            // Scales the running sum so bin 249 becomes 245. Example: if every pixel is 100,
            // entries below 100 become 0 and entries from 100 up become 245.
            double ratio = 245 / total;
            
            for (int i = 5; i < 250; i++) 
                histogram[i] = (long)(histogram[i] * ratio);
    
            //form LUT values
            byte[] CLUT = new byte[LUTSIZE * 4];
            // Each of the 256 entries is four bytes: the same grey value three times, then 255.
            for (int i = 0; i < LUTSIZE; i++)
            {
                int k = i * 4;
                if (i < 5)
                { 
                    CLUT[k] = 5;
                    CLUT[k + 1] = 5;
                    CLUT[k + 2] = 5;
                    CLUT[k + 3] = 255;
                }
                else if (i >= 250)
                {
                    CLUT[k] = 250;
                    CLUT[k + 1] = 250;
                    CLUT[k + 2] = 250;
                    CLUT[k + 3] = 255;
                }
                else
                {
                    CLUT[k] = (byte)(histogram[i] % 256);
                    CLUT[k + 1] = (byte)(histogram[i] % 256);
                    CLUT[k + 2] = (byte)(histogram[i] % 256);
                    CLUT[k + 3] = 255;
                }
            }
            return CLUT;
        }
    }
}
