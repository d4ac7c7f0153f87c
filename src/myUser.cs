using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// The saved user, serialised whole by LitJson (ObscuredPrefs "myuser" and the cloud save).
/// The string fields hold JSON of their own: userFuWenList a List&lt;testfuwen&gt;,
/// userFuWenNumberList and usermydingdan a List&lt;string&gt;, userTaskList a List&lt;task&gt;,
/// and the three *fw_num fields an int[] of the runes fitted to each hero ("nullfw": none yet).
/// loadscence.SaveGame writes the two ObscuredInt fields as plain ints, locally and to the cloud;
/// LitJson reads them back through ObscuredInt's implicit conversion from int.
/// </summary>
public class myUser
{
    public ObscuredInt userleijiScore;
    public ObscuredInt userhunhuonum;
    public string userFuWenList;
    public string userFuWenNumberList;
    public string userTaskList;
    public string usermydingdan;
    public string userbairenfw_num = "nullfw";
    public string userdaokuangfw_num = "nullfw";
    public string userxuejifw_num = "nullfw";
}
