// The host's part: builds a small scene in code, runs frames on the engine stand-in and prints what the shaders would read.
using System;
using UnityEngine;

var player = new GameObject("Player") { tag = "player" };
player.AddComponent<PlayerPositionToShader>();
player.AddComponent<SendPos>().type = SendPos.Type.Cody;

var camera = new GameObject("Main Camera") { tag = "MainCamera" };
camera.AddComponent<Camera>();

var lamp = new GameObject("Lamp");
lamp.transform.position = new Vector3(0, 0, 30);
lamp.AddComponent<Light>().intensity = 4;
lamp.AddComponent<LightKiller>();

new GameObject("Scene").AddComponent<SceneController>();

string Show(Vector4 v) => $"({v.x:0.#}, {v.y:0.#}, {v.z:0.#})";

// The player walks toward the lamp, the camera following two units behind.
for (int frame = 0; frame < 6; frame++) {
    player.transform.position = new Vector3(0, 0, frame * 4);
    camera.transform.position = new Vector3(0, 2, frame * 4 - 2);
    PlayerLoop.Frame(1 / 60f);
    var light = lamp.GetComponent<Light>();
    Console.WriteLine($"frame {frame}: _PlayerPosition {Show(Shader.GetGlobalVector("_PlayerPosition"))}"
        + $" _CodyPosition {Show(Shader.GetGlobalVector("_CodyPosition"))} _TimeState {Shader.GetGlobalInt("_TimeState")}"
        + $" _ToonSmooth {Shader.GetGlobalFloat("_ToonSmooth")} lamp intensity {light.intensity:0.##} enabled {light.enabled}");
}
