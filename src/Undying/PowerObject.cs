/*
 * Serializable group of settings for one power object: the target GameObject and whether to hide
 * it, plus an animation clip and an audio clip, each with play and loop flags.
 */
using UnityEngine;
using UnityEngine.Events;

namespace Undying {
    [System.Serializable]
    public class PowerObject {
        [Header( "物件" )]
        public GameObject gameObject;
        [Header( "隐藏模型" )]
        public bool hideGameObject;
        [Header( "动画" )]
        public AnimationClip animClip;
        [Header( "播放动画" )]
        public bool playAnimation;
        [Header( "循环播放" )]
        public bool animationLoop;

        [Header( "音效" )]
        public AudioClip audioClip;
        [Header( "播放音效" )]
        public bool playSounds;
        [Header( "循环播放" )]
        public bool soundsLoop;

    }
}
