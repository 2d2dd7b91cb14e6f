using System;
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;

// The engine's singletons are static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty world, an empty save folder and empty online services, with the
/// example's scenes and prefabs registered.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected GameTest()
    {
        Engine.Reset();
        OnlineDatabase.Values.Clear();
        Social.Boards.Clear();
        Engine.SaveFolder = Directory.CreateTempSubdirectory().FullName;
        Scenes.Register();
    }
    public void Dispose() => Directory.Delete(Engine.SaveFolder, true);

    /// <summary>A restart of the program on the same save folder.</summary>
    protected static void Restart()
    {
        Engine.Reset();
        Scenes.Register();
    }
    protected static void Home()
    {
        SceneManager.LoadScene(1);
        Engine.Run(0.1f);
    }
    /// <summary>From home into a run, until GO is shown.</summary>
    protected static void Go()
    {
        Home();
        HomeUIController.inst.playButton.onClick.Invoke();
        Engine.Run(3.1f);
    }
    protected static T[] All<T>() where T : Object => Object.FindObjectsOfType<T>();
    protected static JoyStick Stick => PlayerController.Inst.joyStickAdd.GetComponent<JoyStick>();
    protected static PointerEventData At(float x, float y) => new PointerEventData { position = new Vector2(x, y), pressEventCamera = Camera.main };
    protected static void Hit(Component target, Component other) =>
        target.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(other.gameObject));
    /// <summary>This player's path in the online database.</summary>
    protected static string User(string key) => "users/" + SystemInfo.deviceUniqueIdentifier + "/" + key;
    protected static void SetGold(int gold)
    {
        DataController.Inst.ColdCheck(gold);
        DataController.Inst.gold = gold;
    }
    /// <summary>Touches the middle of the screen and holds it.</summary>
    protected static void Press()
    {
        Engine.Touch(new Vector2(540, 960));
        Stick.OnPointerDown(At(540, 960));
    }
    /// <summary>Holds a touch until a bullet is out.</summary>
    protected static Bullet Fire()
    {
        Press();
        Engine.Run(0.25f);
        return All<Bullet>()[0];
    }
    /// <summary>An enemy reaches the ship; the run ends with the given score and gold, and the
    /// ship's death event opens the game-over panel.</summary>
    protected static DeadSign Crash(int score, int getGold)
    {
        Engine.Run(1.5f);
        Hit(PlayerController.Inst, All<EnemyController>()[0]);
        GameController.Inst.score = score;
        GameController.Inst.getGold = getGold;
        PlayerController.Inst.gameObject.SendMessage("Dead");
        Engine.Run(0.5f);
        return DeadSign.inst;
    }
}
