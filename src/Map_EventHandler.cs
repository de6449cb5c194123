/*
 * Keeps a static instance pointing to the most recently woken component, destroys the one stored
 * before it, and exposes a Map_EventListener asset.
 */
using UnityEngine;

public class Map_EventHandler : MonoBehaviour {
    public static Map_EventHandler instance;
    public Map_EventListener listener;

    void Awake () {
        if (instance != this) {
            Destroy (instance);
        }
        instance = this;
    }
}
