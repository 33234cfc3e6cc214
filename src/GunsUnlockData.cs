/// <summary>
/// The latest level needed to buy each gun, read at gun index + 1.
/// </summary>
public static class GunsUnlockData
{
    public static readonly int[] _GunsUnlockData = { 0, 1, 1, 1, 5, 1 };
}
