/*
 * Feeds one position, radius and color to global shader properties, acting as a single fake point
 * light shared by all instances. An instance writes them each frame while debug is on, or while
 * the player is inside its trigger, which raises piority from 1 to 10. Otherwise, if it was the
 * last writer or no writer exists, it sets the color to black.
 */
using UnityEngine;

[RequireComponent (typeof (SphereCollider))]
[ExecuteInEditMode]
public class FakePointLight : MonoBehaviour
{
    [SerializeField]private int piority;
    private Vector3 testPosition;
    /// <summary>
    /// Static, so it names the most recent writer across every instance.
    /// </summary>
    static FakePointLight current;
    
    [ColorUsage(true, true )][Header ("光源颜色")] public Color lightColor;
    [Header ("光源半径")]public float radius;
    [Header ("测试")] public bool debug;
    void Start () {
        piority=1;
    }
    void Update () {
        if(debug){
        current=this;
        testPosition=transform.position;
        Shader.SetGlobalVector("_TestPosition",testPosition);
        Shader.SetGlobalFloat("_TestRadius",radius);
        Shader.SetGlobalColor("_TestColor",lightColor);
        }else{
         // Only the trigger raises piority above 1; Start sets it back to 1.
         if(piority>1){
            current=this;
            testPosition=transform.position;
            Shader.SetGlobalVector("_TestPosition",testPosition);
            Shader.SetGlobalFloat("_TestRadius",radius);
            Shader.SetGlobalColor("_TestColor",lightColor);
        }else if(current==null||current==this){
            Shader.SetGlobalColor("_TestColor",Color.black);
        }
        }
    }

    private void OnDrawGizmosSelected () {
            Gizmos.color = Color.cyan;
            Gizmos.DrawWireSphere (transform.position, radius);
        }
    private void OnTriggerEnter (Collider other) {
        if (other.tag == "player") {
            piority = 10;
        }
    }
    private void OnTriggerExit (Collider other) {
        if(other.tag=="player"){
            piority=1;
        }
    }
}
