/*
 * Shared singleton that answers two ad questions from crossAdConfig, creating a default config the
 * first time either is asked while it is null.
 */
using UnityEngine;

public class GameContext : SingletonGame<GameContext> {

    public bool IsGooglePlus()
    {
        // Whichever method runs first on a null config sets only its own flag, so the other flag
        // keeps CrossAdsConfig's initial value.
        if (this.crossAdConfig == null)
        {
            this.crossAdConfig = new CrossAdsConfig() {
                googlePlus = false
            };
            return crossAdConfig.googlePlus;
        }
        return this.crossAdConfig.googlePlus;
    }
    public bool IsShowInter()
    {
        if (this.crossAdConfig == null)
        {
            this.crossAdConfig = new CrossAdsConfig() {
                interShow = true
            };
            return this.crossAdConfig.interShow;
        }
        return this.crossAdConfig.interShow;
    }

    public CrossAdsConfig crossAdConfig { get; set; }

    public bool HasShowUpgradeVersion { get; set; }
}
