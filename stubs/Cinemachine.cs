// A plain stand-in for the camera package (Cinemachine): the brain, virtual cameras and the framing transposer.
using System;
using System.Linq;
using UnityEngine;

namespace Cinemachine {
    public interface ICinemachineCamera {
        GameObject VirtualCameraGameObject { get; }
    }

    public class CinemachineBrain : MonoBehaviour {
        // The live virtual camera: the first enabled one on an active object, or null when there is none.
        public ICinemachineCamera ActiveVirtualCamera => GameObject.ActiveComponents<CinemachineVirtualCamera>().FirstOrDefault(c => c.enabled);
    }

    // The camera's pipeline stages are the stage components on its own object.
    public class CinemachineVirtualCamera : MonoBehaviour, ICinemachineCamera {
        public GameObject VirtualCameraGameObject => gameObject;

        public T GetCinemachineComponent<T>() where T : CinemachineComponentBase => GetComponent<T>();
    }

    public class CinemachineComponentBase : MonoBehaviour { }

    public class CinemachineFramingTransposer : CinemachineComponentBase {
        public float m_CameraDistance = 10;
    }

    public sealed class SaveDuringPlayAttribute : Attribute { }
    public sealed class NoSaveDuringPlayAttribute : Attribute { }
}
