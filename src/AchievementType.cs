/// <summary>
/// The platform achievements; the names are the platform achievement ids.
/// </summary>
public enum AchievementType
{
}
