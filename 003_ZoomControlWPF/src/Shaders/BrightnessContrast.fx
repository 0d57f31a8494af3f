// Brightness and contrast (BrightnessContrastEffect). Compiled with fxc /T ps_2_0 /E main.
// WPF hands in colours with premultiplied alpha; the adjustment works on the plain colour.

sampler2D input : register(s0);

float brightness : register(c0);   // added to each channel, 0 = none
float contrast : register(c1);     // multiplies each channel, 1 = none
float invertPixels : register(c2); // > 0: invert before the adjustment and back after it
float negative : register(c3);     // > 0: invert the result

float4 main(float2 uv : TEXCOORD) : COLOR
{
    float4 color = tex2D(input, uv);
    float3 rgb = color.rgb / max(color.a, 1.0 / 255.0);

    rgb = invertPixels > 0 ? 1 - rgb : rgb;
    rgb = rgb * contrast + brightness;
    rgb = invertPixels > 0 ? 1 - rgb : rgb;
    rgb = negative > 0 ? 1 - rgb : rgb;

    return float4(saturate(rgb) * color.a, color.a);
}
