/*
 * Deactivates its GameObject when Awake runs in Play mode and activates it otherwise.
 */
using UnityEngine;

public class DisableWhenPlaying : MonoBehaviour
{
    void Awake(){
        if(Application.isPlaying){
            gameObject.SetActive(false);
        }else{
            gameObject.SetActive(true);
        }
    }
}
