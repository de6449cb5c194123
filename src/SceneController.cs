/*
 * Every frame, sets the global shader int _TimeState to 0 while SceneIsChangingDayNight is true,
 * otherwise to 1.
 */
using UnityEngine;
using Cinemachine;

public class SceneController : MonoBehaviour {

    public bool SceneIsChangingDayNight = false;

    // Start is called before the first frame update
    void Start() {

    }

    // Update is called once per frame
    void Update() {
        if (SceneIsChangingDayNight) {
            Shader.SetGlobalInt("_TimeState", 0);
        } else {
            Shader.SetGlobalInt("_TimeState", 1);
        }
    }
}
