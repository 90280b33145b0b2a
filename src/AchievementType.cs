/// <summary>
/// Values are the achievement IDs that UpdateProgress counts towards.
/// </summary>
public enum AchievementType
{
    RewardedVideo = 2,
    OpenCell = 3,
    Helps = 7
}
