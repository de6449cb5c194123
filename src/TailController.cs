/*
 * Makes a tail sway by sending a lagging point and an angle to every material on the
 * SkinnedMeshRenderer except the first. The point trails a target above the object, and the signed
 * angle between them sets the sway.
 */
using System;
using UnityEngine;

public class TailController : MonoBehaviour {
    private static readonly int TailPosition = Shader.PropertyToID( "_TailPos" );
    private static readonly int TailRotation = Shader.PropertyToID( "_TailRot");
    private static readonly int TailRotationStrength = Shader.PropertyToID( "_TailRotStr");

    private SkinnedMeshRenderer renderer;

    [Range(0,5)]
    public float smoothTime = 0.25f;
    [Range(0,1)]
    public float length = 0.5f;

    [Range(-1,1)]
    public float height;

    [Range(0,3)]
    public float rotationStrength;

    private Vector3 currentPos = Vector3.zero;
    private Vector3 velocity = Vector3.zero;
    private Vector3 targetPos = Vector3.zero;

    private void Start() {
        var off = new Vector3( 0, height, 0 );

        // The lagging point starts behind the object, so the tail first swings toward the target
        // above it.
        currentPos = transform.position + off + (-transform.forward) * length;

        TryGetComponent<SkinnedMeshRenderer>( out renderer );

        if (!renderer) {
            return;
        }

        // Index 0 is skipped here and in Update; only materials from index 1 onward get the tail
        // values.
        for (int i = 1; i < renderer.sharedMaterials.Length; i++) {
            renderer.sharedMaterials[i].SetVector( TailPosition, currentPos );
        }

      

    }

    // Update is called once per frame
    void Update() {
        if (!renderer) {
            return;
        }

        if (renderer.sharedMaterials.Length <= 1) {
            return; //this means the material only exsits one so we dont need to do anything
        }

        var off = new Vector3( 0, height, 0 );
        targetPos = transform.position + off +  transform.up * length;
        // The factor uses unscaled time, so the tail still moves while the game's time scale is 0;
        // smoothTime 0.25 at 1/60 s gives 0.0125.
        currentPos = Vector3.Slerp( currentPos, targetPos, Time.unscaledDeltaTime * smoothTime * 3 );

        var t = targetPos - transform.position;
        var c = currentPos - transform.position;
        // Angle in degrees around world up; it is 0 when the lagging point lines up with the
        // target.
        var rot = Vector3.SignedAngle( t, c, Vector3.up );

      
        for (int i = 1; i < renderer.sharedMaterials.Length; i++) {
           
            // In play mode, renderer.materials returns per-renderer copies, so the shared assets
            // stay unchanged.
            if (Application.isPlaying) {
                renderer.materials[i].SetVector( TailPosition, currentPos );
                renderer.materials[i].SetFloat( TailRotation, rot );
                renderer.materials[i].SetFloat( TailRotationStrength, rotationStrength );
            } else {
                renderer.sharedMaterials[i].SetVector( TailPosition, currentPos );
                renderer.sharedMaterials[i].SetFloat( TailRotation, rot );
                renderer.sharedMaterials[i].SetFloat( TailRotationStrength, rotationStrength );

            }
        }


      
    }
}
