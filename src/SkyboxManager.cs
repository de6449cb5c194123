/*
 * Each frame, in edit mode too, writes skyColor and skyIntensity into skyMat; does nothing while
 * skyMat is unassigned.
 */
using UnityEngine;


[ExecuteInEditMode]
public class SkyboxManager : MonoBehaviour {
    public Material skyMat;
    public Color skyColor;
    public float skyIntensity;

    void Update() {
        if (skyMat != null) {
            skyMat.SetColor( "_Color", skyColor );
            skyMat.SetFloat( "_Intensity", skyIntensity );
        }
    }
}
