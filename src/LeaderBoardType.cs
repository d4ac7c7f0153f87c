/// <summary>
/// The leaderboards; the names are the platform board ids.
/// </summary>
public enum LeaderBoardType
{
    Score,
    Honor
}
