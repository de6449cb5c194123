/*
 * Asset that raises OnWeatherChange with changeWeatherDutation each time WeatherChange is called.
 */
using System;
using UnityEngine;

[CreateAssetMenu]

public class Map_EventListener : ScriptableObject {

    /// <summary>
    /// Starts with an empty handler, so invoking with no subscribers does nothing.
    /// </summary>
    public event Action<float> OnWeatherChange = (k) =>{};
    [Range(0.0f,5.0f)] public float changeWeatherDutation=1.0f;
    public void WeatherChange(){
        OnWeatherChange?.Invoke(changeWeatherDutation);
    }
    
    
}
