using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Ads. A finished rewarded ad after a run adds RewardADNumb times the run's gold once more, on top
/// of the run's gold that DeadSign already added. Kept across scene loads; a second copy removes
/// itself.
/// </summary>
public class UnityAdsManager : MonoBehaviour
{
    public static UnityAdsManager inst;

    private void Awake()
    {
        if (inst != null)
        {
            Destroy(gameObject);
            return;
        }
        inst = this;
        DontDestroyOnLoad(gameObject);
    }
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
