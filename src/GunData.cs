using System;

/// <summary>
/// A gun as the store shows it.
/// </summary>
[Serializable]
public class GunData
{
    public string name;
    public float GunStability, maxGunStability, GunZoom, maxGunZoom;
    public int GunDamage, maxGunDamage, GunClipSize, maxGunClipSize;

    /// <summary>
    /// 2 for gold, else cash.
    /// </summary>
    public int currency;
    public int price;
    public bool isUnlocked;
}
