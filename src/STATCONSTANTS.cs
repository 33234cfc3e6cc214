/// <summary>
/// The guns' tables, by gun index: names, prices, currency (2 gold, 1 cash) and stat ranges.
/// </summary>
public static class STATCONSTANTS
{
    /// <summary>
    /// The tables are parallel: index i in every array describes the same gun, and LoadGunData
    /// reads them all at the same index.
    /// </summary>
    public static readonly string[] GunNames = { "Hunter Bolt", "Ranger Semi Auto Rifle", "Golden Eagle", "Marksman Heavy Barrel Long Range Rifle", "Night Hawk" };
    public static readonly int[] GunPrices = { 100, 150, 40, 900, 80 };
    /// <summary>
    /// Guns 2 and 4 use 2, gold. That is the currency SmartDiscountManager's offer searches for.
    /// </summary>
    public static readonly int[] gunPurchasePriceType = { 1, 1, 2, 1, 2 };

    /// <summary>
    /// Min arrays give the starting stat and max arrays its cap; for example, gun 0 starts at 20
    /// damage with a cap of 100.
    /// </summary>
    public static readonly int[] GunMinDamage = { 20, 30, 45, 50, 60 };
    public static readonly int[] GunMaxDamage = { 100, 110, 130, 140, 150 };
    public static readonly float[] GunMinStability = { 30, 40, 50, 55, 60 };
    public static readonly float[] GunMaxStability = { 90, 90, 95, 95, 100 };
    public static readonly float[] GunMinZoom = { 2, 3, 4, 4, 5 };
    public static readonly float[] GunMaxZoom = { 6, 8, 10, 10, 12 };
    public static readonly int[] GunMinCapacity = { 3, 5, 5, 6, 8 };
    public static readonly int[] GunMaxCapacity = { 8, 10, 12, 12, 15 };
}
