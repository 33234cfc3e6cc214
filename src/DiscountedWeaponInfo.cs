/// <summary>
/// The promo weapon: its one-based gun id and the coins it costs during the promo.
/// </summary>
public class DiscountedWeaponInfo
{
    public long id;
    public int discountedbuyingAmount;
}
