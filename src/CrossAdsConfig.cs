/// <summary>
/// Cross-promotion settings that GameContext answers from.
/// </summary>
public class CrossAdsConfig
{
    public bool googlePlus;
    public bool interShow;
}
