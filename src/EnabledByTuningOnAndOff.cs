/*
 * Flips statues on each ChangeStatues call and sets every listed GameObject active to match, so
 * one call toggles the whole list together.
 */
using UnityEngine;




public class EnabledByTuningOnAndOff : MonoBehaviour {
    [Header ("当前开启/关闭：")] public bool statues;
    [Header ("开关物件列表：")] public GameObject [] gameObjects; 


    public void ChangeStatues () {
        // statues holds the state after the flip, so starting from false, the first call turns the
        // objects on.
        statues = !statues;
        if (statues) {
            foreach (GameObject go in gameObjects) {
                go.gameObject.SetActive (true);
            }
        } else {
            foreach (GameObject go in gameObjects) {
                go.gameObject.SetActive (false);
            }
        }
    }
}
