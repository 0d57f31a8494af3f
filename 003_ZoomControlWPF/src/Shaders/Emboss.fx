// Emboss (EmbossEffect). Compiled with fxc /T ps_2_0 /E main.

sampler2D input : register(s0);

// Change of the texture coordinates per screen pixel: ddx(uv) in xy, ddy(uv) in zw
// (ShaderEffect.DdxUvDdyUvRegisterIndex = 0).
float4 ddxDdyUv : register(c0);

float4 main(float2 uv : TEXCOORD) : COLOR
{
    float2 offset = ddxDdyUv.xy + ddxDdyUv.zw; // one screen pixel down and to the right
    float4 color = tex2D(input, uv);
    float4 before = tex2D(input, uv - offset);
    float4 after = tex2D(input, uv + offset);

    float relief = dot(before.rgb - after.rgb, float3(0.299, 0.587, 0.114));
    float grey = saturate(0.5 + 2.0 * relief);

    return float4(grey * color.a, grey * color.a, grey * color.a, color.a);
}
