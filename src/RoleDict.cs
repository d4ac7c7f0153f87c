using System.Collections.Generic;

/// <summary>
/// The skin indexes of each hero. GameSetting.InitRoles adds the new-year skins 15, 16 and 17.
/// </summary>
public static class RoleDict
{
    public static List<int> bairen = new List<int> { 0, 1, 2, 3, 12 };
    public static List<int> daokuang = new List<int> { 4, 5, 6, 7, 13 };
    public static List<int> xueji = new List<int> { 8, 9, 10, 11, 14 };
}
