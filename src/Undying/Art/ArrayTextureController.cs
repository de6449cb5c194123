/*
 * Keeps one instance that survives scene loads, holding a target material and a list of affector
 * transforms.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Undying.Art {
    public class ArrayTextureController : MonoBehaviour {
        /// <summary>
        /// Points to the surviving instance; it stays null until the first Awake runs.
        /// </summary>
        public static ArrayTextureController instance;
        public Material applyTo;

        public List<Transform> affectors = new List<Transform>();

        private Texture2D tex;
        private int tempLength;
        private Color col;

        /// <summary>
        /// A later copy destroys its whole GameObject and returns before it registers, so instance
        /// keeps the first one.
        /// </summary>
        void Awake() {
            if (instance != null) {
                Destroy( gameObject );
                return;
            }

            instance = this;
            DontDestroyOnLoad( this.gameObject );
        }

        // Start is called before the first frame update
        void Start() {

        }

        // Update is called once per frame
        void Update() {

        }

        void CreateTexture() {
            
        }

        public static void AddAffector( Transform obj ) {
            instance.affectors.Add( obj );
        }


        public static void RemoveAffector( Transform obj ) {
            instance.affectors.Remove( obj );
        }
    }
}
