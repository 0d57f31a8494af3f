using System;
using System.Linq;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows;

namespace ZoomControlWPF.ExposureMeter
{
    /// <summary>
    /// Converts an exposure value in [0,100] to
    /// an angle in [-88,88].
    /// </summary>
    [ValueConversion(typeof(double), typeof(double))]
    public class ExposureValueToNeedleAngle : IValueConverter
    {
        /// <summary>
        /// Maps 0..100 linearly onto -90..90, then clamps to -88..88. For example, 50 gives 0, 25
        /// gives -45, and 0 gives -90, which is clamped to -88. A value that is not a boxed double
        /// yields 0, the centre angle.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            double maxAngleSpread = 180.0; // spread of angle values of the gauge method.
            double zeroAngle = -90.0; // Where 0 exposure is in angle values.

            // Our return value.
            double angle = 0.0;
            try
            {
                double doubleValue = (double)value;
                angle = ((doubleValue / 100.0) * maxAngleSpread) + zeroAngle;

                // Clamp the angle values to [min,max]
                angle = System.Math.Max(angle, -88.0);
                angle = System.Math.Min(angle, 88.0);
            }
            catch (Exception)
            {
            }

            return angle;
        }

        /// <summary>
        /// Unclamped inverse of Convert: 0 gives 50, and 88 gives about 98.9. A clamped angle
        /// therefore never maps back to exactly 0 or 100.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            double maxAngleSpread = 180.0; // spread of angle values of the gauge method.
            double zeroAngle = -90.0; // Where 0 exposure is in angle values.

            double value100 = 0.0;
            try
            {
                // Turn angle into [0,100]
                double doubleValue = (double)value;
                value100 = 100.0 * (doubleValue - zeroAngle) / maxAngleSpread;
            }
            catch (Exception)
            {
            }

            return value100;
        }
    }

    /// <summary>
    /// Converts an exposure value to a color for the needle
    /// </summary>
    [ValueConversion(typeof(double), typeof(SolidColorBrush))]
    public class ExposureValueToColor : IValueConverter
    {
        // Constant array containing the bytes of the gradient image
        private static byte[] m_colorBytes = null;

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // default needle color
            Color returnColor = Colors.Maroon;

            try
            {
                // The gradient is rendered once into a static array. Every instance then uses the
                // first brush passed as the parameter, and later brushes are ignored. A parameter
                // that is not a LinearGradientBrush leaves the colour Maroon.
                if (m_colorBytes == null)
                {
                    // If we didn't already do so, create
                    // a static array to hold the bytes.
                    // Extract the bytes from the brush
                    // The parameter is the brush for the gradient
                    LinearGradientBrush gradient = (LinearGradientBrush)parameter;

                    // The width of the gradient is fixed at 100 + 1
                    RenderTargetBitmap bitmap = new RenderTargetBitmap(101, 1, 96.0, 96.0, PixelFormats.Pbgra32);
                    // The strip is 101 pixels wide, so each whole exposure from 0 to 100 has its
                    // own pixel.
                    DrawingVisual drawingVisual = new DrawingVisual();
                    using (DrawingContext drawingContext = drawingVisual.RenderOpen())
                    {
                        drawingContext.DrawRectangle(gradient, null, new Rect(new System.Windows.Point(), new System.Windows.Size(101, 1)));
                    }
                    bitmap.Render(drawingVisual);

                    // 4 bytes per pixel of the bitmap
                    m_colorBytes = new byte[101 * 4];
                    // Pbgra32 uses 4 bytes per pixel in blue, green, red, alpha order, giving a
                    // stride of 101 * 4 = 404 bytes for the single row.
                    bitmap.CopyPixels(m_colorBytes, 101 * 4, 0);
                }

                double dEffectiveValue = (double)value;

                // Clamp into range [0,100]
                dEffectiveValue = System.Math.Max(dEffectiveValue, 0.0);
                dEffectiveValue = System.Math.Min(dEffectiveValue, 100.0);

                // The value is truncated, so 42.9 reads pixel 42 at byte 168. Clamping first keeps
                // the index within 0..400.
                int index = (int)(dEffectiveValue) * 4;
                byte b = m_colorBytes[index + 0]; // blue
                byte g = m_colorBytes[index + 1]; // green
                byte r = m_colorBytes[index + 2]; // red
                // alpha isn't used
                returnColor = Color.FromRgb(r, g, b);

            }
            catch (Exception)
            {
            }
            // Falls back to Maroon if the cast, rendering or lookup fails.
            return new SolidColorBrush(returnColor);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Convert from SolidColorBrush back into an exposure value doesn't exist
            // just return an exposure value of 0.0;
            return 0.0;
        }
    }

    /// <summary>
    /// Converts an exposure value in [0,100] to
    /// a gauge value in [-10,10].
    /// </summary>
    [ValueConversion(typeof(double), typeof(double))]
    public class ExposureValueToGaugeValue : IValueConverter
    {
        /// <summary>
        /// Computes value / 5 - 10: 0 gives -10, 50 gives 0, and 100 gives 10. There is no clamp,
        /// so 120 gives 14. Input that is not a boxed double yields 0.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Our return value.
            double dGaugeValue = 0.0;
            try
            {
                double doubleValue = (double)value;
                dGaugeValue = (doubleValue / 5.0) - 10.0;
            }
            catch (Exception)
            {
            }

            return dGaugeValue;
        }

        /// <summary>
        /// Inverse, (g + 10) * 5: -10 gives 0, 0 gives 50, and 10 gives 100.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Our return value.
            double dExposureValue = 0.0;
            try
            {
                double doubleValue = (double)value;
                dExposureValue = (doubleValue + 10.0) * 5.0;
            }
            catch (Exception)
            {
            }

            return dExposureValue;
        }
    }
}
