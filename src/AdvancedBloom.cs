/*
 * Drives a URP Bloom override on a Volume's shared profile between a day and a night setting.
 * Awake fetches the profile and its Bloom component, and Update fetches the Bloom again each
 * frame. Callers pass a progress value to Blending or blendBloomValueByTime to write the tint,
 * threshold, intensity and scatter.
 */
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.Rendering.Universal;

[ExecuteInEditMode]
[DisallowMultipleComponent]
public class AdvancedBloom : MonoBehaviour
{
    public Volume myVolume;
    VolumeProfile myProfile;
    Bloom myBloom;
    void Awake ()
    {
        GetBloomProfile ();
    }

    void Update ()
    {
        if (myProfile != null)
        {
            myProfile.TryGet (out myBloom);
        }
    }

    public bool debug;
    public bool useDayNightBloom;
    public Gradient bloomColor;


    [System.Serializable]
    public class BloomProfile
    {
        [Range(0, 1)]
        public float threshold = 0.8f;
        [Range(0, 30)]
        public float intensity = 3f;
        [Range(0, 1)]
        public float scatter = 0.8f;
    }
    
    public BloomProfile DayProfile;
    public BloomProfile NightProfile;

    public void GetBloomProfile ()
    {
        // sharedProfile is the profile asset itself, so edits made through it reach every Volume
        // using that asset.
        myProfile = myVolume.sharedProfile;
        myProfile.TryGet (out myBloom);
    }

    /// <summary>
    /// Progress 0 gives the DayProfile values and 1 gives the NightProfile values; 0.5 with
    /// intensities 3 and 1 gives 2. Lerp clamps progress to 0..1.
    /// </summary>
    public void Blending(float progress){
        myBloom.tint.value = bloomColor.Evaluate (progress);
        myBloom.threshold.value = Mathf.Lerp (DayProfile.threshold, NightProfile.threshold, progress);
        myBloom.intensity.value = Mathf.Lerp (DayProfile.intensity, NightProfile.intensity, progress);
        myBloom.scatter.value = Mathf.Lerp (DayProfile.scatter, NightProfile.scatter, progress);
    }

    /// <summary>
    /// Only the tint changes here.
    /// </summary>
    public void blendBloomValueByTime(float progress){
        myBloom.tint.value = bloomColor.Evaluate (progress);
    }

}
