/*
 * Detects device shakes from the accelerometer and turns them into dice actions. A strong jolt
 * calls DiceManager.Shake and marks the user active for ads, and the first calm frame after it
 * calls Diccing to roll.
 */
using UnityEngine;
using Gameplay;
using Admob;
using UnityEngine.UI;

public class ShakeDevice : MonoBehaviour {
    float accelerometerUpdateInterval = 1f/60f;
    float lowPassKernelWidthInSeconds = 1f;
    float shakeDetectionThreshold = 2f;
    float lowPassFilterFactor;
    Vector3 acceleration;
    Vector3 deltaAcceleration;
    Vector3 lowPassValue = Vector3.zero;
    public Slider slider;
    bool shaked;
    float percent = 15;

    void Start() {
        // The filter weight per frame is (1/60) / 1 ≈ 0.0167. The threshold is squared (2 becomes
        // 4) because Update compares it with sqrMagnitude, which avoids a square root.
        lowPassFilterFactor = accelerometerUpdateInterval / lowPassKernelWidthInSeconds;
        shakeDetectionThreshold *= shakeDetectionThreshold;
        lowPassValue = Input.acceleration;
    }
    void Update() {
        acceleration = Input.acceleration;
        // This slow running average follows the steady part of the reading, so subtracting it
        // leaves only sudden changes.
        lowPassValue = Vector3.Lerp(lowPassValue, acceleration, lowPassFilterFactor);
        deltaAcceleration = acceleration - lowPassValue;
        if (deltaAcceleration.sqrMagnitude >= shakeDetectionThreshold)
        {
            // This fires on every frame that stays above the threshold, not just once per jolt.
            ShakeTheDices();
            shaked = true;
        }
        else if (shaked && shakeDetectionThreshold/percent > deltaAcceleration.sqrMagnitude)
        {
            // The release level is the threshold divided by percent: with the default of 15 that
            // is 4 / 15 ≈ 0.27, so the roll waits until the device is nearly still.
            Diccing();
            shaked = false;
        }
    }

    void Diccing()
    {
        DiceManager.Instance.Diccing();
    }

    void ShakeTheDices()
    {
        AdmobManager.Instance.SetUserActive();
        DiceManager.Instance.Shake();
    }

    /// <summary>
    /// Reads the slider into percent; a larger value lowers the release level, so the device must
    /// be calmer before the roll happens.
    /// </summary>
    public void SetValue() {
        percent = slider.value;
    }
}
