/*
 * Blends the scene's first directional light between day and night using the debug slider, and
 * keeps a list of named config entries. Start picks the light. Each Update sets the light's color
 * from testGradient and its intensity by lerping from day to night intensity, then rebuilds
 * testGradient's keys from colorA, colorB and colorC. It runs in edit mode too.
 */
using System.Collections.Generic;
using UnityEngine;
using Undying.Service;



[ExecuteInEditMode]
[DisallowMultipleComponent]

public class EnvironmentManager: MonoBehaviour {

    [Range(0, 1)]
    public float debug;
    [System.Serializable]
    public class ConfigData {
        public string ConfigName = "Default";
        public float lightIntensity = 3.0f;
        public float shadowIntensity = 1.0f;
        public float fogStart = 0.0f;
        public float fogEnd = 15.0f;
    }

    public float dayLightIntensity;
    public float dayShadowIntensity;
    public float fogStart;
    public float fogEnd;

    public float nightLightIntensity;
    public float nightShadowIntensity;

    public float nightStart;
    public float nightEnd;

    public Gradient lightColor;
    public Gradient ambientColor;
    public Gradient sceneColor;
    public Gradient testGradient;

    public ConfigData data;

    public List<ConfigData> ConfigDatas {
        get { return configDatas; }
    }

    public int CurrentConfigIndex {
        get { return currentConfigIndex; }
    }

    /// <summary>
    /// Grows the list with default entries until currentConfigIndex is in range, and replaces a
    /// null list, so a non-negative index always reads an entry. For example, index 3 with two
    /// entries adds two.
    /// </summary>
    ConfigData CurrentConfigData {
        get {
            if (configDatas == null) {
                configDatas = new List<ConfigData> ();
            }
            while (configDatas.Count <= currentConfigIndex) {
                configDatas.Add (new ConfigData ());
            }

            return configDatas[currentConfigIndex];
        }
    }

    float DLintensity {
        get { return CurrentConfigData.lightIntensity; }
    }

    void OnGUI () { }

    private GradientColorKey[] colorKey;
    private GradientAlphaKey[] alphaKey;

    void Start () {
        // Takes the first directional light reported for layer 0; an empty result throws here.
        directLight = Light.GetLights (LightType.Directional, 0) [0];
    }

    void Update () {
        
        // debug runs from 0 for day to 1 for night.
        directLight.color=testGradient.Evaluate(debug);
        // debug 0.25 with intensities 3 and 1 gives 2.5.
        directLight.intensity=Mathf.Lerp(dayLightIntensity,nightLightIntensity,debug);
        
        colorKey = new GradientColorKey[3];
        colorKey[0].color = colorA;
        colorKey[0].time = 0.0f;
        colorKey[1].color = colorB;
        // Keying colorB at 0.6 puts the middle color past halfway, so colorA blends toward it over
        // the first 60% of the range.
        colorKey[1].time = 0.6f;
        colorKey[2].color = colorC;
        colorKey[2].time = 1.0f;

        // Alpha stays 1 across the whole gradient.
        alphaKey = new GradientAlphaKey[2];
        alphaKey[0].alpha = 1.0f;
        alphaKey[0].time = 0.0f;
        alphaKey[1].alpha = 1.0f;
        alphaKey[1].time = 1.0f;


        // The new keys apply from the next Evaluate, which happens in the following frame.
        testGradient.SetKeys(colorKey, alphaKey);


    }

    static float GetProgress () {
        // Returns the day-night progress from ArtService.
        return ArtService.GetDayNightProgress ();
    }

    public Color DayColor;
    public Color colorA;
    public Color colorB;
    public Color colorC;
    

    public int UID;
    public GameObject me;
    public Light directLight;
    /// <summary>
    /// Seeded with Day and Night entries; serialized values replace these defaults.
    /// </summary>
    [SerializeField] List<ConfigData> configDatas = new List<ConfigData> () {
        new ConfigData () {
        ConfigName = "Day"
        },
        new ConfigData () {
        ConfigName = "Night"
        }
    };
    [SerializeField] int currentConfigIndex;
}
