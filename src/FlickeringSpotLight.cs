/*
 * Makes a light flicker by playing Animator states at random intervals. Start stores the light's
 * color and the base state name. Each Update lerps the color from the stored one toward
 * targetColor by the clamped progress field. A timer then counts down, and when it expires it
 * plays a single or double flicker and picks a new wait between MinTime and MaxTime.
 */
using UnityEngine;

[RequireComponent (typeof (Animator))]
[RequireComponent (typeof (Light))]
public class FlickeringSpotLight : MonoBehaviour
{
    private Color storeColor;
    [Header ("目标颜色")] public Color targetColor;
    string animName;
    Light myLight;
    [HideInInspector]public float progress;
    [Header ("单次闪烁速率")]
    [Range(0,5)]
    [Tooltip("控制单次闪烁时长用的，默认可以填1.")]
    public float rate;

    [Header ("连续闪烁速率")]
    [Range(0,5)]
    public float secondRate;

    [Header ("双闪触发概率")]
    [Range(0,10)]
    public float probability;
    
    [Header ("闪烁最小间隔")]
    [Range(0,15)]
    public float MinTime;

    [Header ("闪烁最大间隔")]
    [Range(0,30)]
    public float MaxTime;

    float Timer;
    Animator animator;
    void Start()
    {
        myLight=GetComponent<Light>();
        animator=GetComponent<Animator>();
        storeColor=myLight.color;
        animName="A_Flickering";
    }

    void Update()
    {
         myLight.color=Color.Lerp(storeColor,targetColor,GetProgress());
         SetTimer();
    }

      void SetTimer () {
        if (Timer > 0) {
            Timer -= Time.deltaTime;
        } else {
            // Integer Random.Range(0, 10) gives 0..9. With probability 3, the double flicker plays
            // on 0 to 3, four times in ten; 10 always picks it, and 0 picks it only on a roll of
            // 0.
            if (Random.Range (0, 10) > probability) {
                FlickeringLight ();
            } else {
                FlickeringLightTwice ();
            }
            Timer = Random.Range (MinTime, MaxTime);
        }
    }

    void FlickeringLight () {
        animator.Play (animName);
        // Integer Range(5, 10) gives 5..9, so rate 1 plays at 5x to 9x speed.
        animator.speed = (Random.Range (5, 10) * rate);
    }

    void FlickeringLightTwice () {
        // The double flicker plays the state named A_FlickeringTwice.
        animator.Play (animName + "Twice");
        animator.speed = (Random.Range (5, 10) * secondRate);
    }

      public float GetProgress () {
        // Clamped so values outside 0..1 do not push the color past either end.
        return Mathf.Clamp01 (progress);
    }
}
