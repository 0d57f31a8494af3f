using System.Windows;
using System.Windows.Media.Effects;

namespace ZoomControlWPF.Shaders
{
    /// <summary>
    /// The positive of the image (Shaders/Positive.fx): each colour channel becomes 255 minus
    /// its value, alpha stays.
    /// </summary>
    public class PositiveEffect : ShaderEffect
    {
        private static readonly DependencyProperty InputProperty =
            ShaderEffect.RegisterPixelShaderSamplerProperty("Input", typeof(PositiveEffect), 0);

        public PositiveEffect()
        {
            PixelShader = new PixelShader { UriSource = Global.MakePackUri("Shaders/Positive.ps") };
            UpdateShaderValue(InputProperty);
        }
    }
}
