/// <summary>
/// Status codes a server reply can carry; Success is 0, the enum's default.
/// </summary>
public static class ServerConstants
{
    public enum ResponceStatusCodes { Success, NotEnoughEnergy, Failure }
}
