/*
 * Destroys its GameObject once the particle system's duration plus its start lifetime multiplier
 * has passed after Awake.
 */
using UnityEngine;

public class AutoDestroyPS : MonoBehaviour
{
    float timeLeft ;
    void Awake ()
    {
        var main=GetComponent<ParticleSystem> ().main;
        timeLeft=main.startLifetimeMultiplier+ main.duration;
        Destroy (gameObject,timeLeft);
    }

    
}
