using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Windows.Media.Imaging;

namespace ZoomControlWPF.Shaders
{
    /// <summary>
    /// Maps each pixel's grey level through a lookup table (Shaders/Colorize.fx). The table is the
    /// Lut brush, read along its first row from grey 0 on the left to 255 on the right, unless
    /// SetLUTValues has given one of its own. Enable (1 on, 0 off) passes the image through
    /// unchanged when off; InvertPixels (1 on, -1 off) looks up 255 - grey.
    /// </summary>
    public class ColorizeEffect : ShaderEffect
    {
        private static readonly DependencyProperty InputProperty =
            ShaderEffect.RegisterPixelShaderSamplerProperty("Input", typeof(ColorizeEffect), 0);
        public static readonly DependencyProperty LutProperty =
            ShaderEffect.RegisterPixelShaderSamplerProperty("Lut", typeof(ColorizeEffect), 1,
                SamplingMode.NearestNeighbor);
        private static readonly DependencyProperty LutValuesProperty =
            ShaderEffect.RegisterPixelShaderSamplerProperty("LutValues", typeof(ColorizeEffect), 2,
                SamplingMode.NearestNeighbor);
        public static readonly DependencyProperty InvertPixelsProperty =
            DependencyProperty.Register("InvertPixels", typeof(double), typeof(ColorizeEffect),
                new UIPropertyMetadata(-1.0, PixelShaderConstantCallback(0)));
        public static readonly DependencyProperty EnableProperty =
            DependencyProperty.Register("Enable", typeof(double), typeof(ColorizeEffect),
                new UIPropertyMetadata(1.0, PixelShaderConstantCallback(1)));
        private static readonly DependencyProperty UseLutValuesProperty =
            DependencyProperty.Register("UseLutValues", typeof(double), typeof(ColorizeEffect),
                new UIPropertyMetadata(0.0, PixelShaderConstantCallback(2)));

        public ColorizeEffect()
        {
            PixelShader = new PixelShader { UriSource = Global.MakePackUri("Shaders/Colorize.ps") };
            UpdateShaderValue(InputProperty);
            UpdateShaderValue(LutProperty);
            UpdateShaderValue(LutValuesProperty);
            UpdateShaderValue(InvertPixelsProperty);
            UpdateShaderValue(EnableProperty);
            UpdateShaderValue(UseLutValuesProperty);
        }

        /// <summary>
        /// The lookup table brush, for example an ImageBrush of a 256x1 bitmap.
        /// </summary>
        public Brush Lut
        {
            get { return (Brush)GetValue(LutProperty); }
            set { SetValue(LutProperty, value); }
        }

        public double InvertPixels
        {
            get { return (double)GetValue(InvertPixelsProperty); }
            set { SetValue(InvertPixelsProperty, value); }
        }

        public double Enable
        {
            get { return (double)GetValue(EnableProperty); }
            set { SetValue(EnableProperty, value); }
        }

        /// <summary>
        /// Uses the given table in place of the Lut brush: four bytes per grey level in B, G, R, A
        /// order (256 x 4 bytes for 256 levels). Null goes back to the Lut brush.
        /// </summary>
        public void SetLUTValues(byte[] lut)
        {
            if (lut == null)
            {
                SetValue(UseLutValuesProperty, 0.0);
                SetValue(LutValuesProperty, null);
                return;
            }
            int entries = lut.Length / 4;
            BitmapSource bitmap = BitmapSource.Create(entries, 1, 96, 96, PixelFormats.Bgra32, null, lut,
                entries * 4);
            bitmap.Freeze();
            SetValue(LutValuesProperty, new ImageBrush(bitmap));
            SetValue(UseLutValuesProperty, 1.0);
        }
    }
}
