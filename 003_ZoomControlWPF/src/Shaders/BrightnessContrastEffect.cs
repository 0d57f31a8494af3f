using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Effects;

namespace ZoomControlWPF.Shaders
{
    /// <summary>
    /// Brightness and contrast of the displayed image (Shaders/BrightnessContrast.fx): each channel
    /// becomes channel * Contrast + Brightness. InvertPixels (1 on, -1 off) inverts the pixel before
    /// the adjustment and back after it; Negative (1 on, -1 off) inverts the result.
    /// </summary>
    public class BrightnessContrastEffect : ShaderEffect
    {
        private static readonly DependencyProperty InputProperty =
            ShaderEffect.RegisterPixelShaderSamplerProperty("Input", typeof(BrightnessContrastEffect), 0);
        public static readonly DependencyProperty BrightnessProperty =
            DependencyProperty.Register("Brightness", typeof(double), typeof(BrightnessContrastEffect),
                new UIPropertyMetadata(0.0, PixelShaderConstantCallback(0)));
        public static readonly DependencyProperty ContrastProperty =
            DependencyProperty.Register("Contrast", typeof(double), typeof(BrightnessContrastEffect),
                new UIPropertyMetadata(1.0, PixelShaderConstantCallback(1)));
        public static readonly DependencyProperty InvertPixelsProperty =
            DependencyProperty.Register("InvertPixels", typeof(double), typeof(BrightnessContrastEffect),
                new UIPropertyMetadata(-1.0, PixelShaderConstantCallback(2)));
        public static readonly DependencyProperty NegativeProperty =
            DependencyProperty.Register("Negative", typeof(double), typeof(BrightnessContrastEffect),
                new UIPropertyMetadata(-1.0, PixelShaderConstantCallback(3)));

        public BrightnessContrastEffect()
        {
            PixelShader = new PixelShader { UriSource = Global.MakePackUri("Shaders/BrightnessContrast.ps") };
            UpdateShaderValue(InputProperty);
            UpdateShaderValue(BrightnessProperty);
            UpdateShaderValue(ContrastProperty);
            UpdateShaderValue(InvertPixelsProperty);
            UpdateShaderValue(NegativeProperty);
        }

        /// <summary>
        /// Added to each channel on the 0..1 scale; 0 leaves the image as it is.
        /// </summary>
        public double Brightness
        {
            get { return (double)GetValue(BrightnessProperty); }
            set { SetValue(BrightnessProperty, value); }
        }

        /// <summary>
        /// Multiplies each channel; 1 leaves the image as it is.
        /// </summary>
        public double Contrast
        {
            get { return (double)GetValue(ContrastProperty); }
            set { SetValue(ContrastProperty, value); }
        }

        public double InvertPixels
        {
            get { return (double)GetValue(InvertPixelsProperty); }
            set { SetValue(InvertPixelsProperty, value); }
        }

        public double Negative
        {
            get { return (double)GetValue(NegativeProperty); }
            set { SetValue(NegativeProperty, value); }
        }
    }
}
