using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Ads. A finished rewarded ad after a run adds RewardADNumb times the run's gold once more, on top
/// of the run's gold that DeadSign already added.
/// </summary>
public class UnityAdsManager : KeptSingleton<UnityAdsManager>
{
    public void ShowAd()
    {
        Advertisement.Show("video", new ShowOptions());
    }
    public void ShowRewardedAd()
    {
        // Taken now: the game scene is unloaded right after the ad is asked for.
        int reward = DeadSign.inst.RewardADNumb * GameController.Inst.getGold;
        ShowOptions options = new ShowOptions();
        options.resultCallback = result =>
        {
            if (result != ShowResult.Finished)
                return;
            int colValue = DataController.Inst.gold + reward;
            DataController.Inst.ColdCheck(colValue);
            DataController.Inst.gold = colValue;
        };
        Advertisement.Show("rewardedVideo", options);
    }
}
