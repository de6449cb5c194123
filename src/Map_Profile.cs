/*
 * Asset holding the same per-map settings, creatable from the ScriptableObjects menu, plus a Scene
 * field for the map it describes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Rendering;

[CreateAssetMenu (fileName = "Map_Profile", menuName = "ScriptableObjects/Map_Profile")]
public class Map_Profile : ScriptableObject
{

    public Scene map;
    public bool IsInterior;
    public Material skybox;
    public bool joinWeatherChanges;
    public bool hasPower;
}
