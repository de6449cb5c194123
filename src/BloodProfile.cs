/*
 * Asset holding blood shader settings that pushes each value to a global shader property, so every
 * material reading those globals shares one setting. Initialize runs on Awake, OnEnable and
 * OnValidate, which makes Inspector edits show at once; BloodProfileInitializer also calls it when
 * a scene object wakes.
 */
using UnityEngine;

[CreateAssetMenu (fileName = "New Blood Profile", menuName = "New Blood Profile")]

public class BloodProfile : ScriptableObject
{

	[Range(0.0f, 0.5f)]
	public float Smooth = 0.5f;
	[Range(0.0f, 0.1f)]
	public float Ramp;
	[Range(0.0f, 1.0f)]
	public float Opacity = 1.0f;

	public Vector2 NoiseTile = new Vector2(1.0f,1.0f);

	[Range(0.0f, 1.0f)]
	public float MainLightIntensity = 0.2f;

	[Range(0.0f, 0.2f)]
	public float InnerEdge = 0.05f;
	[Range(0.1f, 0.4f)]
	public float OutterEdge = 0.2f;
	[Range(-0.1f, 0.0f)]
	public float OutlineWidth = -0.02f;

	public Color InnerColor = Color.red;
	public Color OutterColor = Color.red;

	public Color OutlineColor = Color.red;

	private void Awake ()
	{
		Initialize();
	}
	void OnEnable ()
	{
		Initialize();
	}
	void OnValidate ()
	{
		Initialize();
	}

	/// <summary>
	/// Globals are shared by all shaders, so the last profile to call this sets the values everyone
	/// sees.
	/// </summary>
	public void Initialize(){
		Shader.SetGlobalFloat("_Ramp", Ramp);
		Shader.SetGlobalFloat("_Smooth", Smooth);
		Shader.SetGlobalFloat("_Opacity", Opacity);
		Shader.SetGlobalVector("_NoiseTile", NoiseTile);
		Shader.SetGlobalFloat("_MainLightIntensity", MainLightIntensity);
		Shader.SetGlobalFloat("_InnerEdge", InnerEdge);
		Shader.SetGlobalFloat("_OutterEdge", OutterEdge);
		// OutlineWidth goes to the global named _Outline.
		Shader.SetGlobalFloat("_Outline", OutlineWidth);
		Shader.SetGlobalColor("_InnerColor", InnerColor);
		Shader.SetGlobalColor("_OutterColor", OutterColor);
		Shader.SetGlobalColor("_OutlineColor", OutlineColor);
	}
}
