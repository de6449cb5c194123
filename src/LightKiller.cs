/*
 * Fades a light's intensity from its starting value to zero as the main camera moves from
 * minDistance to maxDistance, checked in FixedUpdate. Once intensity reaches killIntensity, it
 * disables the light and its shadows.
 */
using UnityEngine;

//灯距离镜头越远就会关闭，使用了线性插值

public class LightKiller : MonoBehaviour
{
    public float killIntensity;
    public float distanceMultiplier=1f;
    public float minDistance = 15f;
    public float maxDistance = 25f;
    public bool useLightKillerByThisScript=true;
    private Light lightInstance;
    private float maxIntensity;
    static float minIntensity = 0;
    private bool catchMaxIntensity = false;


    void Start () {
        //1.initialize lightObjcet
        if (lightInstance == null) {
            lightInstance = GetComponent<Light> ();
        }
        //2.catch max intencity
        if (!catchMaxIntensity) {
            // The intensity read at Start is the full value used at close range.
            maxIntensity = lightInstance.intensity;
        }

    }

    void FixedUpdate () {
        if (useLightKillerByThisScript) {
            DistanceBlendingLight ();
        }
        
    }

    public void DistanceBlendingLight () {
        if (Camera.main == null) {
            return;
        }
        float cameraDistance = Vector3.Distance (Camera.main.transform.position, transform.position);
        // distanceMultiplier scales the camera distance; with 15 and 25, a distance of 20 gives
        // 0.5 and half intensity.
        float blend = Mathf.InverseLerp (minDistance, maxDistance, cameraDistance * distanceMultiplier);
        lightInstance.intensity = Mathf.Lerp (maxIntensity, minIntensity, blend);
        // At or below killIntensity the light is turned off. Above it, shadows are forced to Soft,
        // replacing any shadow setting on the light.
        if (lightInstance.intensity <= killIntensity) {
            lightInstance.shadows = LightShadows.None;
            lightInstance.enabled = false;
        } else {
            lightInstance.shadows = LightShadows.Soft;
            lightInstance.enabled = true;
        }
    }
    
}
