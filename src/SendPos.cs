using System;
#if UNITY_EDITOR
using UnityEditor;
#endif

using UnityEngine;
using UnityEngine.Rendering;

[ExecuteInEditMode]
public class SendPos : MonoBehaviour {
    public enum Type {
        Anling,
        Cody
    }

    private Vector3 position;

    private int _nameId;

    public Type type;

    private void Start() {


        _nameId = Shader.PropertyToID( $"_{type}Position" );
    }

    // Update is called once per frame
    private void Update() {
        position = transform.position;
        Shader.SetGlobalVector( _nameId, position );
    }
    
    public Vector3 GetPosition() {
        return position;
    }
}
