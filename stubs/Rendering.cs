// A plain stand-in for the render pipeline package (URP): volumes, their profiles and the Bloom override.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Rendering {
    public class VolumeParameter<T> {
        /// <summary>
        /// There is no overrideState, unlike the render pipeline, where only overridden parameters
        /// take effect.
        /// </summary>
        public T value;
    }

    public class VolumeComponent : ScriptableObject { }

    public class VolumeProfile : ScriptableObject {
        public List<VolumeComponent> components = new List<VolumeComponent>();

        public bool TryGet<T>(out T component) where T : VolumeComponent {
            component = components.OfType<T>().FirstOrDefault();
            return component != null;
        }
    }

    public class Volume : MonoBehaviour {
        public VolumeProfile sharedProfile;
    }
}

namespace UnityEngine.Rendering.Universal {
    public sealed class Bloom : VolumeComponent {
        public VolumeParameter<Color> tint = new VolumeParameter<Color> { value = Color.white };
        public VolumeParameter<float> threshold = new VolumeParameter<float>();
        public VolumeParameter<float> intensity = new VolumeParameter<float>();
        public VolumeParameter<float> scatter = new VolumeParameter<float>();
    }
}
