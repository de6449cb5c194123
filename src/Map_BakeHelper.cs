/*
 * Keeps a list of Temp entries and a hidden material, and on each enable records in Changed
 * whether the list has any entries.
 */
using System.Collections.Generic;
using UnityEngine;


public class Map_BakeHelper : MonoBehaviour
{
public List<Temp> tempList = new List<Temp>();

[HideInInspector] public Material temperoryMaterial;
private bool Changed;

void OnEnable()
{
 if (tempList.Count > 0)
 {
  Changed = true;
 }
 else
 {
  Changed = false;
 }
}

}
