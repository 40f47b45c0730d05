/// <summary>
/// One leaderboard row; Position starts at 0.
/// </summary>
public class IdNetUser
{
    public int Position;
    public string NickName;
    public int Score;
    public string Date;
}
