/// <summary>
/// One row of the server's rank list.
/// </summary>
public class user
{
    public string userName;
    public string score;
    public string occupation;
}
