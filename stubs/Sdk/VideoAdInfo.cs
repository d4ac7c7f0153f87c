// Stands in for the ad SDK's video-close info handed to DSDKManager.onVideoAdClose.
/// <summary>
/// Whether the closed video may be rewarded.
/// </summary>
public class VideoAdInfo
{
    public bool couldReward;
}
