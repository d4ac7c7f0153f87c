/// <summary>
/// A rune record (a LitJson element of myUser.userFuWenList). sprite holds the PNG bytes of
/// older records; myfuwen.LoadFuWen moves them to PlayerPrefs and clears it.
/// </summary>
public class testfuwen
{
    public int number;
    public int id;
    public string color;
    public string des;
    public byte[] sprite;
}
