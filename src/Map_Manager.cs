/*
 * Scene component holding per-map flags and a skybox material, exposed through a static Instance
 * that the most recently woken Map_Manager overwrites.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Rendering;


public class Map_Manager : MonoBehaviour
{ 
    public bool IsInterior;
    
    public bool joinWeatherChanges;
    public bool hasPower;
    public Material skybox;
   
    public static Map_Manager Instance;

    private void Awake(){
        Instance = this;
    }
}
