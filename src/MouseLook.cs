using UnityEngine;

/// <summary>
/// The gameplay's aiming, as far as the results screen reads it.
/// </summary>
public class MouseLook : MonoBehaviour
{
    float startTime;

    void Start()
    {
        startTime = Time.time;
    }

    /// <summary>
    /// Seconds since the level started.
    /// </summary>
    public float getMissionCompleteTime()
    {
        return Time.time - startTime;
    }

    public float getTotalBulletsFired()
    {
        return Constants.Bullet_Fired;
    }
}
