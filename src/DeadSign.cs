/*
 * Runs the end-of-run panel. Each time its object is enabled it zooms the camera in, shows the
 * score and a random gold multiplier, records a new best score and the earned gold, and sends both
 * out through the social and Firebase managers. Its three buttons restart in place, return to
 * scene 1, or show a rewarded ad and return to scene 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class DeadSign : MonoBehaviour
{
    public static DeadSign inst;

    public Text scoreText;
    public Text getGoldText;
    public Text rewardAD;

    public Button adButton;
    public Button homeButton;
    public Button playButton;

    public int RewardADNumb;

    Coroutine camBig;

    private void Awake()
    {
        if (inst == null)
        {
            inst = FindObjectOfType<DeadSign>();
            if (inst == null)
            {
                GameObject container = new GameObject("DeadSign");
                inst = container.AddComponent<DeadSign>();
            }
        }
        adButton.onClick.AddListener(RewardAD);
        homeButton.onClick.AddListener(GoHome);
        playButton.onClick.AddListener(RePlay);
    }

    private void OnEnable()
    {
        StartCorCam();

        // Integer Random.Range excludes the upper bound, so this is 1 to 4 and the label shows X2
        // to X5.
        RewardADNumb = Random.Range(1, 5);

        scoreText.text = string.Format("{0}", GameController.Inst.score);
        rewardAD.text = string.Format("Get\nX{0} Gold", (RewardADNumb + 1).ToString());

        if(GameController.Inst.score > DataController.Inst.highestScore)
        {
            // ScoldCheck must come first with the same score, or the highestScore setter skips the
            // write.
            DataController.Inst.ScoldCheck(GameController.Inst.score);
            DataController.Inst.highestScore = GameController.Inst.score;
            SocialPlatformManager.inst.ReportHighestScore(DataController.Inst.highestScore);
            StartCoroutine(CheckLoad());
        }

        // The new total is computed once and handed to ColdCheck, so that the gold setter below
        // accepts gold + getGold.
        int colValue = DataController.Inst.gold + GameController.Inst.getGold;
        DataController.Inst.ColdCheck(colValue);
        DataController.Inst.gold += GameController.Inst.getGold;
        getGoldText.text = string.Format("total Gold : {0}", DataController.Inst.gold);
        FireBase.inst.SaveUserData();

        SoundController.inst.EffectSound(3);
        // Halved here, and enemyMaker doubles BGM volume after the next run's countdown.
        SoundController.inst.BGM.volume /= 2f;
    }
    private void StartCorCam()
    {
        camBig = StartCoroutine(CamCome());
    }
    /// <summary>
    /// Shrinks the view by 0.2 every 0.01 s: 5, 4.8, ..., 2.6, then 2.4 after 13 steps. The loop
    /// then ends and the size is set to exactly 2.5.
    /// </summary>
    IEnumerator CamCome()
    {
        float step = 0.2f;
        float basicSize = 5f;
        Camera.main.orthographicSize = 5f;
        while(basicSize > 2.5f)
        {
            basicSize -= step;
            Camera.main.orthographicSize = basicSize;
            yield return new WaitForSeconds(0.01f);
        }
        Camera.main.orthographicSize = 2.5f;
    }
    IEnumerator CheckLoad()
    {
        // Waits for the top scores to load, so thirdScore holds the current cutoff before the
        // comparison.
        yield return new WaitUntil(() => FireBase.inst.isLoadTop);
        if(DataController.Inst.highestScore > DataController.Inst.thirdScore)
        {
            FireBase.inst.SaveRank();
        }
    }
    public void ShowSimpleAD()
    {
        // The roll is 0, 1 or 2, so an ad shows on about one call in three.
        int randN = Random.Range(0, 3);
        if (randN == 0)
            UnityAdsManager.inst.ShowAd();
    }
    private void RePlay()
    {
        SoundController.inst.EffectSound(0);
        // Undoes the zoom that CamCome applied and clears live enemies and bullets before the game
        // coroutines restart.
        Camera.main.orthographicSize = 5f;
        GameController.Inst.EnemyDelete();
        PlayerController.Inst.Restart();
        gameObject.SetActive(false);
        GameController.Inst.StartCor();
        Time.timeScale = 1f;
    }

    private void GoHome()
    {
        System.GC.Collect();
        SoundController.inst.EffectSound(0);
        SceneManager.LoadScene(1);
        Time.timeScale = 1f;
    }
    private void RewardAD()
    {
        System.GC.Collect();
        SoundController.inst.EffectSound(0);
        UnityAdsManager.inst.ShowRewardedAd();
        SceneManager.LoadScene(1);
        Time.timeScale = 1f;
    }
}
