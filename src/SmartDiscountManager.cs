/*
 * Picks the offer when the object wakes by walking LoadGunData's list in index order and taking
 * the first gold-priced gun (currency 2) that is still locked. Its name, prices and a product id
 * built from its index go into RunningOfferObject. The end time and the last claimed purchase
 * persist in PlayerPrefs through the two properties.
 */
using System;
using UnityEngine;

/// <summary>
/// The timed offer: the first gold gun still locked, at a discount, until the saved end time.
/// </summary>
public class SmartDiscountManager : SingeltonBase<SmartDiscountManager>
{
    [Serializable]
    public class DiscountedGunData
    {
        public int GunId;
        public int gunModelIndex;
        public string GunName = "";
        public int OriginalPrice;
        public int DiscountedPrice;
        public int DiscountPercentage;
        public string inappString = "";
    }

    public int DiscountPercentage = 50;
    public int OfferDays = 2;

    public DiscountedGunData RunningOfferObject = new DiscountedGunData();

    /// <summary>
    /// 1 while a gun is on offer, 0 when none is left.
    /// </summary>
    public int GunFound;

    public DateTime OfferEndTime
    {
        // Stored as ticks. While the key is unset this gives DateTime.MinValue, so
        // RemainingOfferTime is negative.
        get { return new DateTime(long.Parse(PlayerPrefs.GetString("OfferEndTime", "0"))); }
        set { PlayerPrefs.SetString("OfferEndTime", value.Ticks.ToString()); }
    }

    public int LastIAPClaimed
    {
        get { return PlayerPrefs.GetInt("LastIAPClaimed"); }
        set { PlayerPrefs.SetInt("LastIAPClaimed", value); }
    }

    void Awake()
    {
        CalculateDiscountForCurrentGun();
    }

    public TimeSpan RemainingOfferTime()
    {
        return OfferEndTime - DateTime.Now;
    }

    public void CalculateDiscountForCurrentGun()
    {
        // GunFound is reset first, so it stays 0 when no gun matches. In that case
        // RunningOfferObject keeps its previous value.
        GunFound = 0;
        for (int i = 0; i < SingeltonBase<LoadGunData>.Instance.GunDataList.Count; i++)
        {
            GunData gun = SingeltonBase<LoadGunData>.Instance.GunDataList[i];
            if (gun.currency == 2 && !Constants.getIsGunUnLocked(i))
            {
                // With the default 50 percent, a 40 gold gun costs 40 * 50 / 100 = 20. Integer
                // division rounds down, so 80 at 33 percent gives 53.
                RunningOfferObject = new DiscountedGunData
                {
                    GunId = i,
                    gunModelIndex = i,
                    GunName = gun.name,
                    OriginalPrice = gun.price,
                    DiscountedPrice = gun.price * (100 - DiscountPercentage) / 100,
                    DiscountPercentage = DiscountPercentage,
                    inappString = "gun_offer_" + i
                };
                GunFound = 1;
                return;
            }
        }
    }
}
