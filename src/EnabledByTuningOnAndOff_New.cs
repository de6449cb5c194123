/*
 * Toggles a list of PowerObject entries. Each ChangeStatues call flips statues, then for every
 * entry shows or hides its GameObject, starts or stops an Animation and starts or stops an
 * AudioSource, each step gated by that entry's own flags. The Animation and AudioSource come from
 * each entry's gameObject rather than from this component's own required ones.
 */
using UnityEngine;
using Undying;

[RequireComponent (typeof (Animation))]
[RequireComponent (typeof (AudioSource))]

public class EnabledByTuningOnAndOff_New : MonoBehaviour
{
    
    [Header ("当前开启/关闭：")] public bool statues;
    [Header ("开关物件列表：")] public PowerObject[] gameObjects;

    public void ChangeStatues () {
        statues = !statues;
        foreach(PowerObject pgo in gameObjects){
            GameObjectSequence (pgo, statues);
            AnimationSequence (pgo, statues);
            SoundSequence (pgo, statues);
        }
    }

    /// <summary>
    /// Only entries with hideGameObject set are shown or hidden.
    /// </summary>
    static void GameObjectSequence (PowerObject pgo, bool statues) {
        if(pgo.hideGameObject){
             if (statues) {
                pgo.gameObject.SetActive (true);
            } else {
                    pgo.gameObject.SetActive (false); 
            }
        }
        
        
    }
    static void AnimationSequence (PowerObject pgo, bool statues) {
        if(pgo.playAnimation){
            Animation anim=pgo.gameObject.GetComponent<Animation>();
            if(pgo.animationLoop){
                anim.wrapMode=WrapMode.Loop;
            }else{
                anim. wrapMode=WrapMode.Once;
            }

            // Turning on while idle plays animClip by name and returns. Turning off, or turning on
            // while the animation is already playing, stops it.
            if(!anim.isPlaying){
                if (statues) {
                    anim.Play(pgo.animClip.name);
                    return;
                }
            }

            if(anim.isPlaying||!statues){
                anim.Stop();
            }
        }

    }

   static void SoundSequence (PowerObject pgo, bool statues) {
        if(pgo.playSounds){
             AudioSource aud=pgo.gameObject.GetComponent<AudioSource>();
             // The clip is assigned before isPlaying is checked.
             aud.clip=pgo.audioClip;
            if(pgo.soundsLoop){
                aud.loop =true;
            }else{
                aud.loop=false;
            }
            // Same rule as the animation: the sound starts only when it is idle and being turned
            // on, and every other case stops it.
            if(!aud.isPlaying){
                if (statues) {
                    aud.Play();
                    return;
                }
            }
            if(aud.isPlaying||!statues){
                aud.Stop();
            }
        }

    }
}
