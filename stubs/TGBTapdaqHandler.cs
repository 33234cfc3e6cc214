// Stand-in for the ads service (not rebuilt): each request is written to the log.
using UnityEngine;

public class TGBTapdaqHandler : SingeltonBase<TGBTapdaqHandler>
{
    public void ShowLevelEndAd()
    {
        Debug.Log("Ad: level end");
    }

    public void ShowCrossPromotionOnNoInventory(int level)
    {
        Debug.Log("Ad: cross promotion, level " + level);
    }

    public void ShowAd()
    {
        Debug.Log("Ad: interstitial");
    }
}
