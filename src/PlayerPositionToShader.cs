/*
 * Each physics step looks up the object tagged "player" and sends its world position to all
 * shaders as the global _PlayerPosition.
 */
using Undying.Service;
using UnityEngine;

public class PlayerPositionToShader : MonoBehaviour
{
    public GameObject player;
    private Vector3 playerPosition;

    private void FixedUpdate()
    {
        // With no tagged object, nothing is sent and shaders keep the last position set.
        if (GameObject.FindGameObjectWithTag("player"))
        {
            player = GameObject.FindGameObjectWithTag("player");
            if (player != null)
            {
                playerPosition = player.transform.position;
                Shader.SetGlobalVector("_PlayerPosition", playerPosition);
            }
            else
            {
                Debug.LogError("报错：找不到玩家，物品刷光将失效。");
            }
        }
    }
}
