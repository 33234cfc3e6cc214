/// <summary>
/// The missions that teach a gameplay step.
/// </summary>
public static class Sniper3DGameplayTutorialManager
{
    public const int ZoomShootTutorialNum = 2;
    public const int ZoomInShootTutorialNum = 3;
    public const int SlowMoTutorialNum = 4;
}
