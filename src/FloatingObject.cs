using UnityEngine;

//这个物体上下浮沉的，使用了正弦系数

public class FloatingObject : MonoBehaviour
{
     private Vector3 posOffset;
    private Vector3 tempPos;
    [Header ("每秒旋转角度")] public float degreesPerSecond = 15f;// 每秒旋转的角度
    [Header ("幅度")] public float amplitude = 0.5f;// 物体浮动的幅度
    [Header ("频率")] public float frequency = 1f;// 浮沉的速度

    private void Start () {
        // Get the current position of the object
        posOffset = transform.position;
    }

    private void Update () {
        // Spin object around Y-Axis
        transform.Rotate (new Vector3 (0f, Time.deltaTime * degreesPerSecond, 0f), Space.World);

        // Float up/down with a Sin()
        tempPos = posOffset;
        tempPos.y += Mathf.Sin (Time.fixedTime * Mathf.PI * frequency) * amplitude;

        transform.position = tempPos;
    }
}
