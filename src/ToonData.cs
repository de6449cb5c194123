/*
 * Stores one toon shading profile as an asset and copies each value into the global shader
 * property of the same name when Initialize is called, so every shader reading those globals
 * shares one set of settings. Later edits to the asset change nothing until Initialize runs again.
 */
using System;
using UnityEngine;

[CreateAssetMenu]
public class ToonData : ScriptableObject {
    [Range( 0, 1 )]
    public float _ToonRamp;

    [Range( 0, 1 )]
    public float _ToonSmooth = 0.01f;

    [Range(0,1)]
    public float _ToonAdditionalRamp;
    [Range( 0, 1 )]
    public float _ToonAdditionalSmooth = 0.01f;

    [Range( 0, 1 )]
    public float _Fresnel_Intensity = 1;

    [Range( 0, 1 )]
    public float _Fresnel_Ramp;

    [Range( 0, 1 )]
    public float _Fresnel_Smooth = 0.01f;

    /// <summary>
    /// HDR colour, so channels may go above 1.
    /// </summary>
    [ColorUsage( true, true )]
    public Color _Highlight_Color = Color.white;

    [Range( 0, 1 )]
    public float _Highlight_Ramp;

    [Range( 0, 1 )]
    public float _Highlight_Smooth = 0.01f;

    /// <summary>
    /// The wind values have wider ranges than the 0..1 ramp and smooth values, and are sent as they
    /// are.
    /// </summary>
    [Range( 0, 5 )]
    public float _Wind_Intensity;

    [Range( 0, 25 )]
    public float _Wind_Frequency;

    /// <summary>
    /// StartUpInitializer calls this at startup; each string must match the shader's global name
    /// exactly, or no shader reads the value.
    /// </summary>
    public void Initialize() {
        Shader.SetGlobalFloat( "_ToonRamp", _ToonRamp );
        Shader.SetGlobalFloat( "_ToonSmooth", _ToonSmooth );
        Shader.SetGlobalFloat( "_ToonAdditionalRamp", _ToonAdditionalRamp );
        Shader.SetGlobalFloat( "_ToonAdditionalSmooth", _ToonAdditionalSmooth );
        Shader.SetGlobalFloat( "_Fresnel_Intensity", _Fresnel_Intensity );
        Shader.SetGlobalFloat( "_Fresnel_Ramp", _Fresnel_Ramp );
        Shader.SetGlobalFloat( "_Fresnel_Smooth", _Fresnel_Smooth );
        Shader.SetGlobalColor( "_Highlight_Color", _Highlight_Color );
        Shader.SetGlobalFloat( "_Highlight_Ramp", _Highlight_Ramp );
        Shader.SetGlobalFloat( "_Highlight_Smooth", _Highlight_Smooth );
        Shader.SetGlobalFloat( "_Wind_Intensity", _Wind_Intensity );
        Shader.SetGlobalFloat( "_Wind_Frequency", _Wind_Frequency );
    }
}
