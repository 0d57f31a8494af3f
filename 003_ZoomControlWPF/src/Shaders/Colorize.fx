// Grey level through a lookup table (ColorizeEffect). Compiled with fxc /T ps_2_0 /E main.
// The table is read along its first row: grey 0 at the left edge, 255 at the right.

sampler2D input : register(s0);
sampler2D lut : register(s1);       // the Lut brush
sampler2D lutValues : register(s2); // the table given by SetLUTValues

float invertPixels : register(c0);  // > 0: look up 255 - grey
float enable : register(c1);        // > 0.5: apply the table, else pass the image through
float useLutValues : register(c2);  // > 0.5: lutValues in place of lut

float4 main(float2 uv : TEXCOORD) : COLOR
{
    float4 color = tex2D(input, uv);
    float grey = color.r / max(color.a, 1.0 / 255.0);
    grey = invertPixels > 0 ? 1 - grey : grey;

    // The centre of entry grey * 255 in a 256 entry row.
    float2 lutUv = float2((saturate(grey) * 255.0 + 0.5) / 256.0, 0.5);
    float4 mapped = useLutValues > 0.5 ? tex2D(lutValues, lutUv) : tex2D(lut, lutUv);
    float4 result = float4(mapped.rgb * color.a, color.a);

    return enable > 0.5 ? result : color;
}
