using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part of the engine: builds the home scene (1) and the game scene (2) and the prefabs
/// from the real classes, filling their fields as the scene files would. Objects are built
/// inactive, filled, then activated. Art and clips are blank placeholders.
/// </summary>
public static class Scenes
{
    // DataController's ships, in ID order.
    public static readonly string[] Ships = ("Basic,Block,Color Pixel,Arrow,Speeder,Racer,Upsider,Space Ship,Fire,Whats Up,Drone,Fake,"
        + "F 12,Ray,Stinggray,Alien,Pharaoh,Man,Poopoo,Spoon,Hot Girl,Eye Contact,Devil Eye,X ray,Special force,bloody,nuclear,"
        + "fredeter,jason,darksider,firework,silence,holly judge,bigbuger,magma,secret").Split(',');

    // The settings panel, hidden until opened.
    public static Setting Settings;

    public static void Register()
    {
        for (int i = 0; i < 3; i++)
        {
            GameObject enemy = Make("Enemy" + i, "Enemy");
            enemy.AddComponent<Rigidbody2D>();
            enemy.AddComponent<Animator>();
            enemy.AddComponent<SpriteRenderer>();
            enemy.AddComponent<EnemyController>();
            Engine.Prefab(enemy, "EnemyPrefabs");
        }
        foreach (string ship in Ships)
        {
            GameObject bullet = Make(ship + " Bullet", "PBullet");
            bullet.AddComponent<SpriteRenderer>();
            bullet.AddComponent<Bullet>().speed = 10f;
            Engine.Prefab(bullet, "BulletPrefabs");
        }
        Engine.Scene(1, Home);
        Engine.Scene(2, Game);
    }

    static GameObject Make(string name, string tag = "Untagged")
    {
        GameObject go = new GameObject(name) { tag = tag };
        go.SetActive(false);
        return go;
    }
    static T Part<T>(string name) where T : Component, new()
    {
        return new GameObject(name).AddComponent<T>();
    }

    // DataController makes itself on first use and is kept from then on.
    static void Home()
    {
        GameObject services = Make("Services");
        services.AddComponent<FireBase>();
        services.AddComponent<SocialPlatformManager>();
        services.AddComponent<UnityAdsManager>();
        GameObject sound = Sound();

        GameObject home = Make("HomeUI");
        HomeUIController homeUI = home.AddComponent<HomeUIController>();
        homeUI.goldText = Part<Text>("Gold");
        homeUI.playButton = Part<Button>("Play");

        GameObject shop = Make("Shop");
        ShopSelect select = shop.AddComponent<ShopSelect>();
        select.pilotNameText = Part<Text>("PilotName");
        select.costText = Part<Text>("Cost");
        select.buyButton = Part<Button>("Buy");

        ParticleSystem particle = Make("Particle").AddComponent<ParticleSystem>();
        GameObject items = Make("Items");
        for (int id = 0; id < Ships.Length; id++)
        {
            GameObject go = new GameObject(Ships[id]);
            go.transform.parent = items.transform;
            Button button = go.AddComponent<Button>();
            ShopItemButton item = go.AddComponent<ShopItemButton>();
            item.ID = id;
            item.pilotName = Ships[id];
            item.image = Part<Image>("Frame");
            item.characterImage = Part<Image>("Character");
            item.particle = particle;
            button.onClick.AddListener(item.SelectItem);
        }
        Settings = Make("Settings").AddComponent<Setting>();

        foreach (GameObject go in new[] { services, sound, home, shop, items })
            go.SetActive(true);
    }

    static GameObject Sound()
    {
        GameObject go = Make("Sound");
        SoundController sound = go.AddComponent<SoundController>();
        sound.BGM = go.AddComponent<AudioSource>();
        sound.Effect = go.AddComponent<AudioSource>();
        sound.effectClips = Enumerable.Range(0, 10).Select(i => new AudioClip()).ToArray();
        sound.playerClips = Enumerable.Range(0, 2).Select(i => new AudioClip()).ToArray();
        return go;
    }

    static void Game()
    {
        GameObject cam = Make("Main Camera");
        cam.AddComponent<Camera>();
        cam.AddComponent<Animator>();
        cam.transform.position = new Vector3(0, 0, -10);
        GameObject sound = Sound();

        GameObject stick = Make("JoyStick");
        JoyStick joy = stick.AddComponent<JoyStick>();
        joy.bgImg = Part<Image>("Pad");
        joy.joystickImg = Part<Image>("Knob");
        joy.bgImg.rectTransform.sizeDelta = new Vector2(2, 2);
        joy.bgImg.gameObject.SetActive(false);
        joy.joystickImg.gameObject.SetActive(false);

        GameObject panel = Make("DeadSign");
        DeadSign dead = panel.AddComponent<DeadSign>();
        dead.scoreText = Part<Text>("Score");
        dead.getGoldText = Part<Text>("TotalGold");
        dead.rewardAD = Part<Text>("RewardAD");
        dead.adButton = Part<Button>("AD");
        dead.homeButton = Part<Button>("Home");
        dead.playButton = Part<Button>("Replay");

        GameObject ship = Make("Player", "Player");
        ship.AddComponent<Animator>();
        ship.AddComponent<EdgeCollider2D>();
        ship.AddComponent<PlayerCharacter>();
        PlayerController player = ship.AddComponent<PlayerController>();
        player.joyStickAdd = stick;
        player.deadSign = panel;
        player.fireSoundID = 0;
        player.deadSoundID = 1;
        player.fireSpeed = 0.2f;
        player.moveSpeed = 3f;
        GameObject fever = new GameObject("Fever") { tag = "Fever" };
        fever.transform.parent = ship.transform;

        GameObject ui = Make("UI");
        UIController uiController = ui.AddComponent<UIController>();
        uiController.scoreText = Part<Text>("Score");
        uiController.getGoldText = Part<Text>("GetGold");
        uiController.feverSlider = Part<Slider>("Fever");
        uiController.feverObject = fever;
        uiController.feverTime = 5f;

        GameObject controller = Make("GameController");
        GameController game = controller.AddComponent<GameController>();
        game.difficultSiren = new GameObject("Siren");
        game.difficultSiren.SetActive(false);
        game.startTimer = Part<StartTimer>("StartTimer");
        game.startTimer.timeText = game.startTimer.gameObject.AddComponent<Text>();
        game.startTimer.gameObject.SetActive(false);
        game.enemyGroup = new GameObject("Enemies").transform;
        game.bulletGroup = new GameObject("Bullets").transform;
        game.coinGroup = new GameObject("Coins").transform;
        GameObject coin = Make("Coin");
        coin.AddComponent<Coin>().showTime = 0.5f;
        game.coinText = Engine.Prefab(coin).GetComponent<Coin>();

        foreach (GameObject go in new[] { cam, sound, ship, ui, controller })
            go.SetActive(true);
    }
}
