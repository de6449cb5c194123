/*
 * On Awake, copies the attached Light's intensity and colour into public fields; later changes to
 * the light are not picked up.
 */
using UnityEngine;

[RequireComponent(typeof(Light))]
public class SpotLightUsePower : MonoBehaviour {
    public float currentIntensity;
    public Color currentColor;

    private void Awake() {
        var l = GetComponent<Light>();
        if (l != null) {
            currentIntensity = l.intensity;
            currentColor = l.color;
        }
    }
}
