using System;
using UnityEngine;

/// <summary>
/// The online database: it loads the online top three into DataController at start, and saves
/// the top three and this player's data.
/// </summary>
public class FireBase : KeptSingleton<FireBase>
{
    public bool isLoadTop;

    private string UserPath
    {
        get { return "users/" + SystemInfo.deviceUniqueIdentifier + "/"; }
    }

    private void Start()
    {
        DataController.Inst.firstScore = Convert.ToInt32(OnlineDatabase.Get("rank/first"));
        DataController.Inst.secondScore = Convert.ToInt32(OnlineDatabase.Get("rank/second"));
        DataController.Inst.thirdScore = Convert.ToInt32(OnlineDatabase.Get("rank/third"));
        isLoadTop = true;
    }
    /// <summary>
    /// Puts the high score into its place among the top three; the lower ones move down and the
    /// last drops.
    /// </summary>
    public void SaveRank()
    {
        DataController data = DataController.Inst;
        int score = data.highestScore;
        if (score > data.firstScore)
        {
            data.thirdScore = data.secondScore;
            data.secondScore = data.firstScore;
            data.firstScore = score;
        }
        else if (score > data.secondScore)
        {
            data.thirdScore = data.secondScore;
            data.secondScore = score;
        }
        else
        {
            data.thirdScore = score;
        }
        OnlineDatabase.Set("rank/first", data.firstScore);
        OnlineDatabase.Set("rank/second", data.secondScore);
        OnlineDatabase.Set("rank/third", data.thirdScore);
    }
    public void SaveUserData()
    {
        OnlineDatabase.Set(UserPath + "gold", DataController.Inst.gold);
        OnlineDatabase.Set(UserPath + "highestScore", DataController.Inst.highestScore);
        OnlineDatabase.Set(UserPath + "purchased", DataController.Inst.purchasedSave.ToArray());
    }
}
