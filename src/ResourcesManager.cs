/*
 * Static tuning values and the spawn and damage figures derived from them; the properties
 * recompute on every read, so a changed field takes effect at once.
 */
using UnityEngine;
using FenveRia;

public class ResourcesManager : SingletonBehaviour<ResourcesManager> 
{
    public static string M_OutOfHP_D__tittle = "Your Car is Smashed!";
    public static float M_OutOfHP_D__time_counter = 10;

    public static string M_CarIsSmashed_D__tittle = "Your Car is Smashed!";
    public static float M_CarIsSmashed_D__time_counter = 10;


    public static float DifficultyProperty = 0.33f;
    public static float HealthPackDistributionProperty = 0.3f;

    public static float SkullboxDMGProperty;
    public static float SkullboxFrequencyProperty;

    public static float FuelProperty = 5f;

    public static float TruckRearDMG = 1f;
    public static float TruckSideDMG = 1f;

   

    public static float DamageChestDistribution
    {
        get
        {
            // Mathf.Lerp clamps t to 0..1: frequency 0 gives 0.001, and frequency 1 gives about
            // 0.3307.
            return Mathf.Lerp(0.001f, 1f, 0.33f * SkullboxFrequencyProperty);
        }
    }

    public static float DamageChestDMG
    {
        get
        {
            return SkullboxDMGProperty;
        }
    }

    public static float HealthPacksDistribution
    {
        get
        {
            // With health 2 or more the result is 0.3 * 0.0027 / 0.1 = 0.0081; at 1 or less it
            // doubles to 0.0162.
            if (GameSettings.health > 1)
            {
                return (1f * HealthPackDistributionProperty) * Mathf.Lerp(0.002f, 0.003f, 0.7f) / 0.1f;
            }

            return (1f * HealthPackDistributionProperty) * Mathf.Lerp(0.004f, 0.006f, 0.7f) / 0.1f;
        }
    }

   
    public static float PlaneHardness
    {
        get
        {
            return Mathf.Lerp(0.55f, 0.9f, 0.33f);
        }
    }

    public static float FloatBurning
    {
        get
        {
            // Clamping keeps the divisor positive: the default fuel of 5 gives 6, and any value at
            // or below 0.1 gives 300.
            return 30/Mathf.Clamp(FuelProperty, 0.1f, 1000);
        }
    }
}
