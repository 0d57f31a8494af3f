// Positive (PositiveEffect): each colour channel inverted. Compiled with fxc /T ps_2_0 /E main.
// With premultiplied alpha the inverse of c is a - c.

sampler2D input : register(s0);

float4 main(float2 uv : TEXCOORD) : COLOR
{
    float4 color = tex2D(input, uv);
    return float4(color.a - color.rgb, color.a);
}
