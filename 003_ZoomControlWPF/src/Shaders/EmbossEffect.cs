using System.Windows;
using System.Windows.Media.Effects;

namespace ZoomControlWPF.Shaders
{
    /// <summary>
    /// Relief of the image (Shaders/Emboss.fx): mid grey where the image is flat, lighter and
    /// darker along its edges, from the difference of the pixels one screen pixel before and
    /// after each pixel on the diagonal.
    /// </summary>
    public class EmbossEffect : ShaderEffect
    {
        private static readonly DependencyProperty InputProperty =
            ShaderEffect.RegisterPixelShaderSamplerProperty("Input", typeof(EmbossEffect), 0);

        public EmbossEffect()
        {
            PixelShader = new PixelShader { UriSource = Global.MakePackUri("Shaders/Emboss.ps") };
            // Register c0 receives the texture coordinates' change per screen pixel.
            DdxUvDdyUvRegisterIndex = 0;
            UpdateShaderValue(InputProperty);
        }
    }
}
