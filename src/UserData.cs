/// <summary>
/// A leaderboard row: the player's name, id, rank and score.
/// </summary>
public class UserData
{
    public string name;
    public string id;
    public int rank;
    public int score;
}
