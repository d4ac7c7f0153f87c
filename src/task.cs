/// <summary>
/// One counted stat of the player (a LitJson element of myUser.userTaskList). currentvalue is the
/// number as text ("-1" means all, for the heroes unlocked); level is how many of the task's
/// achievement tiers have been reached, so a tier counts once.
/// </summary>
public class task
{
    public string name;
    public string currentvalue;
    public int level;
}
