/// <summary>A leaderboard entry as the SDK sends it in JSON.</summary>
public class RankItemData
{
    public int rank;
    public string score;
    public string imageUrl;
    public string userName;
    public string playerId;
}
