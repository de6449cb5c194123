/*
 * Pairs a scene object with its materials; holds data, no behaviour.
 */
using UnityEngine;

public class Temp
{
    public GameObject gameObject;
    public Material[] mats;
}
