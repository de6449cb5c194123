/*
 * Holds day and night colours and intensities plus a multiplier for a spotlight as Inspector-set
 * data.
 */
using UnityEngine;

public class DayNightSpotlight : MonoBehaviour
{
   private float blend;
   [Header ("白天颜色")]
   public Color dayColour;
   [Header ("晚上颜色")]
   public Color nightColour;
   [Header ("白天亮度")]
   public float dayIntensity;
   [Header ("晚上亮度")]
   public float nightIntensity;
   /// <summary>
   /// Per the tooltip, night intensity equals day intensity divided by this value.
   /// </summary>
   [Header ("倍数")]
   [Tooltip ("套用公式 (白天亮度 / 倍数 = 晚上亮度）")]
   public float multiply;
}
