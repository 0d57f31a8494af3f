using System.Windows;
using System.Windows.Media.Effects;

namespace ZoomControlWPF.Shaders
{
    /// <summary>
    /// A magnifying glass (Shaders/MagnifyGlass.fx): shows the middle of the element twice as
    /// large, inside the element's own outline.
    /// </summary>
    public class MagnifyGlassEffect : ShaderEffect
    {
        private static readonly DependencyProperty InputProperty =
            ShaderEffect.RegisterPixelShaderSamplerProperty("Input", typeof(MagnifyGlassEffect), 0);

        public MagnifyGlassEffect()
        {
            PixelShader = new PixelShader { UriSource = Global.MakePackUri("Shaders/MagnifyGlass.ps") };
            UpdateShaderValue(InputProperty);
        }
    }
}
