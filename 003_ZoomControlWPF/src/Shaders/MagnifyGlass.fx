// Magnifying glass (MagnifyGlassEffect). Compiled with fxc /T ps_2_0 /E main.
// Shows the middle of the element at twice its size; the element's own alpha keeps its outline.

sampler2D input : register(s0);

static const float magnification = 2.0;

float4 main(float2 uv : TEXCOORD) : COLOR
{
    float2 source = 0.5 + (uv - 0.5) / magnification;
    return tex2D(input, source) * tex2D(input, uv).a;
}
