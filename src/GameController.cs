/*
 * Runs a play session. StartCor launches three coroutines: one counts down and then spawns
 * enemies, one raises the score over time and sets difficulty, and the third is UIController's
 * fever loop. StopCor halts all three. Enemies, bullets and coins live in lists used as pools,
 * where an inactive entry is re-enabled before a new one is instantiated. Score thresholds map to
 * a stage, and each stage sets spawnInterval and enemySpeed, which the spawn loop and each newly
 * enabled enemy read. StartFire and StopFire run a separate bullet loop.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GameController : MonoBehaviour
{
    public static GameController Inst;
    public int score;
    public int getGold;
    private int Stage;
    private bool checkFlag;
    private bool bulletCheckFlag;
    private float spawnInterval;
    public float enemySpeed;
    public GameObject difficultSiren;
    List<Coin> coinTextList;
    public Coin coinText;
    public Transform coinGroup;
    public StartTimer startTimer;

    public Transform enemyGroup;
    public Transform bulletGroup;

    List<GameObject> bulletList;
    GameObject[] bulletArr;
    List<EnemyController> enemyList;
    EnemyController[] enemyArr;

    Coroutine scorePlus;
    Coroutine enemySpawn;
    public Coroutine fire;
    Coroutine feverCor;

    /// <summary>
    /// Any change of value activates difficultSiren, including the reset to 0 at the start of a
    /// run. Setting the same value does nothing.
    /// </summary>
    public int stage
    {
        get
        {
            return Stage;
        }
        set
        {
            if(Stage.Equals(value) == false)
            {
                Stage = value;
                difficultSiren.SetActive(true);
            }
        }
    }
    private void Awake()
    {
        if (Inst == null)
        {
            Inst = FindObjectOfType<GameController>();
            if(Inst == null)
            {
                GameObject container = new GameObject("GameController");
                Inst = container.AddComponent<GameController>();
            }
        }
        enemyList = new List<EnemyController>();
        // Prefabs load from Resources/EnemyPrefabs and Resources/BulletPrefabs. Fire indexes
        // bulletArr by PlayerController.Inst.ID.
        enemyArr = Resources.LoadAll<EnemyController>("EnemyPrefabs");

        bulletList = new List<GameObject>();
        bulletArr = Resources.LoadAll<GameObject>("BulletPrefabs");

        coinTextList = new List<Coin>();
    }

    private void Start()
    {
        StartCor();
    }

    IEnumerator enemyMaker()
    {
        getGold = 0;
        score = 0;
        stage = 0;
        spawnInterval = 0.2f;
        UIController.inst.UpdateScore();
        UIController.inst.UpdateGetGold();

        // Counts 3, 2, 1, 0 one second apart, four seconds in all, which matches the 4-second
        // delay before ScorePlus starts counting.
        for(int i = 3; i > -1; i--)
        {
            startTimer.gameObject.SetActive(true);
            startTimer.StartTimerWork(i);
            if(i != 0)
                {
                    SoundController.inst.EffectSound(9);
                    yield return new WaitForSeconds(1f);
                }
            else if (i == 0)
            {
                // The last tick plays the same sound at triple pitch. The joystick appears at that
                // point, so the player can move as spawning begins.
                SoundController.inst.Effect.pitch = 3f;
                SoundController.inst.EffectSound(9);
                PlayerController.Inst.joyStickAdd.SetActive(true);
                yield return new WaitForSeconds(1f);
                SoundController.inst.Effect.pitch = 1f;
            }
        }

        SoundController.inst.BGM.volume *= 2f;

        while (true)
        {
            checkFlag = true;
            // spawnInterval is in seconds, so lower values are harder. It is read
            // again on each loop, so DifficultSet changes take effect on the next wait.
            yield return new WaitForSeconds(spawnInterval);
            {
               // Re-enabling a pooled enemy runs its OnEnable, which picks a new edge position and
               // aim.
               for(int i = 0; i < enemyList.Count; i++)
               {
                   if(enemyList[i].gameObject.activeInHierarchy == false)
                   {
                       enemyList[i].gameObject.SetActive(true);
                       checkFlag = false;
                       break;
                   }
               }
               // No inactive enemy was found, so a random prefab is instantiated and added to the
               // pool.
               if(checkFlag == true)
               {
                   EnemyController currEnemy = Instantiate(enemyArr[Random.Range(0, enemyArr.Length)]);
                   enemyList.Add(currEnemy);
                   currEnemy.transform.parent = enemyGroup;
               }
               checkFlag = true;
            }
        }
    }

    public void StartFire()
    {
        fire = StartCoroutine(Fire());
    }
    public void StopFire()
    {
        StopCoroutine(fire);
    }
    IEnumerator Fire()
    {
        // The sound id is read once per StartFire, while fireSpeed is read again before each shot.
        int fireNum = PlayerController.Inst.fireSoundID;

        while (true)
        {
            yield return new WaitForSeconds(PlayerController.Inst.fireSpeed);
            bulletCheckFlag = true;
            // Any inactive bullet is reused, whichever prefab it came from. Only newly created
            // bullets use the current ID.
            for (int i = 0; i < bulletList.Count; i++)
            {
                if (bulletList[i].gameObject.activeInHierarchy == false)
                {
                    bulletList[i].gameObject.SetActive(true);
                    bulletCheckFlag = false;
                    break;
                }
            }
            if (bulletCheckFlag == true)
            {
                GameObject nextBullet = Instantiate(bulletArr[PlayerController.Inst.ID]);
                bulletList.Add(nextBullet);
                nextBullet.transform.parent = bulletGroup;
            }
            // The sound plays on every tick, whether the bullet was reused or created.
            SoundController.inst.PlayEffectSound(fireNum);
            bulletCheckFlag = true;
        }
    }
    
    public void StartCor()
    {
        scorePlus = StartCoroutine(ScorePlus());
        enemySpawn = StartCoroutine(enemyMaker());
        feverCor = StartCoroutine(UIController.inst.FeverCor());
    }
    /// <summary>
    /// Stops only these three coroutines; the fire loop is stopped through StopFire.
    /// </summary>
    public void StopCor()
    {
        StopCoroutine(scorePlus);
        StopCoroutine(enemySpawn);
        StopCoroutine(feverCor);
    }
    IEnumerator ScorePlus()
    {
        // Score starts rising as the countdown ends. After that it gains 1 every 0.5 s, which is 2
        // per second, plus 3 per enemy killed.
        yield return new WaitForSeconds(4f);
        while(true)
        {
            yield return new WaitForSeconds(0.5f);
            score++;
            UIController.inst.UpdateScore();

            // Thresholds are inclusive, so a score of 300 is stage 1 and 301 is stage 2.
            if (score <= 100) stage = 0;
            else if (score <= 300) stage = 1;
            else if (score <= 500) stage = 2;
            else if (score <= 800) stage = 3;
            else if (score <= 1100) stage = 4;
            else if (score <= 1500) stage = 5;
            else if (score <= 2000) stage = 6;
            else if (score <= 2500) stage = 7;
            else if (score <= 3000) stage = 8;
            else if (score <= 3500) stage = 9;
            else stage = 10;

            // Runs on every tick even when the stage is unchanged, and then simply reassigns the
            // same values.
            DifficultSet(stage);
        }
    }
    public void EnemyDelete()
    {
        // FindObjectsOfType returns active objects only, so this deactivates everything still in
        // play and leaves the pool lists intact for reuse.
        EnemyController[] enemies = FindObjectsOfType<EnemyController>();
        Bullet[] bullets = FindObjectsOfType<Bullet>();

        for(int i = 0; i < bullets.Length; i++)
        {
            bullets[i].gameObject.SetActive(false);
        }
        for(int i = 0; i < enemies.Length; i++)
        {
            enemies[i].gameObject.SetActive(false);
        }
    }

    public Coin GetCoin()
    {
        for (int i = 0; i < coinTextList.Count; i++)
        {
            if (coinTextList[i].gameObject.activeInHierarchy == false)
            {
                coinTextList[i].gameObject.SetActive(true);
                return coinTextList[i];
            }
        }
        // Setting transform.parent keeps the world scale, so localScale is reset to one under
        // coinGroup.
        Coin newText = Instantiate(coinText);
        coinTextList.Add(newText);
        newText.transform.parent = coinGroup;
        newText.transform.localScale = Vector3.one;
        return newText;
    }

    /// <summary>
    /// A lower spawnInterval means more frequent spawns, and speeds run from 0.3 to 0.9. Example:
    /// stage 6 waits 0.1 s between spawns, ten per second, at speed 0.53. Any stage above 9 uses
    /// the last row.
    /// </summary>
    private void DifficultSet(int stage)
    {
        if(stage == 0)
        {
            spawnInterval = 0.2f;
            enemySpeed = 0.3f;
        }
        else if(stage == 1)
        {
            spawnInterval = 0.2f;
            enemySpeed = 0.35f;
        }
        else if(stage == 2)
        {
            spawnInterval = 0.175f;
            enemySpeed = 0.35f;
        }
        else if(stage == 3)
        {
            spawnInterval = 0.175f;
            enemySpeed = 0.4f;
        }
        else if(stage == 4)
        {
            spawnInterval = 0.15f;
            enemySpeed = 0.4f;
        }
        else if(stage == 5)
        {
            spawnInterval = 0.125f;
            enemySpeed = 0.45f;
        }
        else if(stage == 6)
        {
            spawnInterval = 0.1f;
            enemySpeed = 0.53f;
        }
        else if(stage == 7)
        {
            spawnInterval = 0.075f;
            enemySpeed = 0.6f;
        }
        else if(stage == 8)
        {
            spawnInterval = 0.05f;
            enemySpeed = 0.7f;
        }
        else if(stage == 9)
        {
            spawnInterval = 0.025f;
            enemySpeed = 0.8f;
        }
        else if (stage >= 10)
        {
            spawnInterval = 0.01f;
            enemySpeed = 0.9f;
        }
    }
}
