/// <summary>
/// The player's data as the server last sent it.
/// </summary>
public class GangBO
{
    public int experiencePoints;
}
