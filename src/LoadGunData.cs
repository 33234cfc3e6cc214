/*
 * Builds one GunData per gun index when the object wakes, copying each stat's starting value and
 * cap, the currency, the price and the unlock state from the STATCONSTANTS tables. A list position
 * equals the gun index, which SmartDiscountManager relies on when it checks unlock state by
 * position.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The guns' data, built from STATCONSTANTS when it wakes.
/// </summary>
public class LoadGunData : SingeltonBase<LoadGunData>
{
    public List<GunData> GunDataList = new List<GunData>();

    void Awake()
    {
        // The loop length comes from GunNames, so every other table read here needs at least as
        // many entries, or the indexing throws.
        for (int i = 0; i < STATCONSTANTS.GunNames.Length; i++)
        {
            GunDataList.Add(new GunData
            {
                name = STATCONSTANTS.GunNames[i],
                GunDamage = STATCONSTANTS.GunMinDamage[i],
                maxGunDamage = STATCONSTANTS.GunMaxDamage[i],
                GunStability = STATCONSTANTS.GunMinStability[i],
                maxGunStability = STATCONSTANTS.GunMaxStability[i],
                GunZoom = STATCONSTANTS.GunMinZoom[i],
                maxGunZoom = STATCONSTANTS.GunMaxZoom[i],
                GunClipSize = STATCONSTANTS.GunMinCapacity[i],
                maxGunClipSize = STATCONSTANTS.GunMaxCapacity[i],
                currency = STATCONSTANTS.gunPurchasePriceType[i],
                price = STATCONSTANTS.GunPrices[i],
                isUnlocked = Constants.getIsGunUnLocked(i)
            });
        }
    }
}
