// One test a job of src/, each through the scripts as the engine stand-in runs them: a scene built in code, frames run
// with PlayerLoop, physics contacts sent as messages, results read where a renderer would read them.
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests {
    public JobTests() => PlayerLoop.Reset();

    [Fact]
    public void PlayerPositionReachesShadersAndStaysWhenThePlayerIsGone() {
        var player = new GameObject("Player") { tag = "player" };
        player.transform.position = new Vector3(1, 2, 3);
        new GameObject("Shaders").AddComponent<PlayerPositionToShader>();
        PlayerLoop.Frame(0.02f);
        Assert.Equal(new Vector4(1, 2, 3, 0), Shader.GetGlobalVector("_PlayerPosition"));

        player.transform.position = new Vector3(5, 5, 5);
        player.SetActive(false);
        PlayerLoop.Frame(0.02f);
        Assert.Equal(new Vector4(1, 2, 3, 0), Shader.GetGlobalVector("_PlayerPosition"));
    }
}
