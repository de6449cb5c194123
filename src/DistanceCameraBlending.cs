/*
 * Zooms the active Cinemachine virtual camera as the player moves through this object's sphere
 * trigger. When a collider tagged player_detector enters, the override switches on and the
 * camera's current framing distance is stored. Each Update then blends the Framing Transposer's
 * camera distance from that stored value at the sphere's edge to targetCameraDistance at
 * minTransformDistance, until the detector leaves. Start must first find the tagged player and the
 * CinemachineBrain.
 */
using Cinemachine;
using UnityEngine;

[RequireComponent (typeof (SphereCollider))]
[SaveDuringPlay]
public class DistanceCameraBlending : MonoBehaviour
{
    private bool Override;
    [NoSaveDuringPlay]
    CinemachineVirtualCamera currentCamera;
    [Header("目标距离")]
    [Tooltip("当进入范围后相机会渐变到这个距离。")]
    [Range(0,24)]public float targetCameraDistance;
    float currentCameraDistance;
    [Header ("最小距离")]
    [Tooltip ("物体自身的距离范围，不然玩家是无法达到离物体最近的距离的。")]
    public float minTransformDistance;
    /// <summary>
    /// These fields are static, so every instance shares the player and brain found by the latest
    /// Start.
    /// </summary>
    static GameObject player;
    SphereCollider myCollider;
    static CinemachineBrain cinemachineBrain;
    private void Start () {
        player = GameObject.FindGameObjectWithTag ("player");
        cinemachineBrain=GameObject.FindObjectOfType<CinemachineBrain>();
        myCollider = transform.GetComponent<SphereCollider> ();
    }

    private void Update () {
        if(cinemachineBrain==null){return;}
        if(cinemachineBrain.ActiveVirtualCamera==null){return;}
        GameObject cameraObj  = cinemachineBrain.ActiveVirtualCamera.VirtualCameraGameObject;
        // The camera is read again each frame, so a camera switch inside the zone is followed.
        currentCamera=cameraObj.GetComponent<CinemachineVirtualCamera>();
        
        if (Override) {
            ReturnPlayerPosition (player);
            CameraBlend(currentCamera);
        }
    }

    static Vector3 ReturnPlayerPosition (GameObject player) {
        Vector3 result = Vector3.zero;
        if (player != null) {
            result = player.transform.position;
        }
        return result;
    }

    void CameraBlend(CinemachineVirtualCamera currentCamera){
        float minDistance = minTransformDistance;
        float maxDistance = myCollider.radius;
        
        if(player==null){
            return;
        }
        float playerDistance=Vector3.Distance(player.transform.position,transform.position);
        // The value is 0 at or inside minDistance and 1 at the collider radius, because
        // InverseLerp clamps. The radius is read unscaled.
        float dividingNum=Mathf.InverseLerp(minDistance,maxDistance,playerDistance);
        // With minDistance 2, radius 10, the player at 6, a target of 4 and a stored distance of
        // 12, t is 0.5 and the distance becomes 8.
        currentCamera.GetCinemachineComponent<CinemachineFramingTransposer>().m_CameraDistance=Mathf.Lerp(targetCameraDistance,currentCameraDistance,dividingNum);

    }

    private void OnTriggerEnter (Collider other) {
        if (other.tag == "player_detector") {
            Override = true;
            currentCamera=cinemachineBrain.ActiveVirtualCamera.VirtualCameraGameObject.GetComponent<CinemachineVirtualCamera>();
            // Stored once on entry; this is the value Lerp returns at the sphere's edge.
            currentCameraDistance=currentCamera.GetCinemachineComponent<CinemachineFramingTransposer>().m_CameraDistance;
        }

    }
    private void OnTriggerExit (Collider other) {
        if (other.tag == "player_detector") {
            Override = false;
        }
    }
    private void OnDrawGizmosSelected () {
        Gizmos.color = Color.cyan;
        // Draws the inner radius; the outer one is the collider itself.
        Gizmos.DrawWireSphere (transform.position, minTransformDistance);
    }

}
