// The start: plays the game as a player would, through the real classes and the scenes of Scenes,
// and prints one line for each thing that happens, read from the game's own objects.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;

Engine.SaveFolder = Path.Combine(Environment.CurrentDirectory, "example-save");
Scenes.Register();
SceneManager.LoadScene(1);
Engine.Run(0.1f);
Console.WriteLine("home: gold " + HomeUIController.inst.goldText.text);

ShopItemButton ray = Object.FindObjectsOfType<ShopItemButton>().First(item => item.pilotName == "Ray");
ray.thisButton.onClick.Invoke();
Console.WriteLine($"shop: selected {ShopSelect.inst.pilotNameText.text} for {ShopSelect.inst.costText.text} gold");
ShopSelect.inst.buyButton.onClick.Invoke();
Console.WriteLine($"shop: buy pressed, owned {ray.isPurchased}, gold {HomeUIController.inst.goldText.text}");

HomeUIController.inst.playButton.onClick.Invoke();
Engine.Run(0.1f);
for (int i = 0; i < 4; i++)
{
    if (i > 0) Engine.Run(1f);
    Console.WriteLine($"countdown: {GameController.Inst.startTimer.timeText.text}, joystick on: {PlayerController.Inst.joyStickAdd.activeSelf}");
}

JoyStick joy = PlayerController.Inst.joyStickAdd.GetComponent<JoyStick>();
Engine.Touch(new Vector2(540, 700));
joy.OnPointerDown(new PointerEventData { position = new Vector2(540, 700), pressEventCamera = Camera.main });
joy.OnDrag(new PointerEventData { position = new Vector2(540, 800), pressEventCamera = Camera.main });
Engine.Run(1.5f);
Transform ship = PlayerController.Inst.transform;
Console.WriteLine($"drag: ship at {ship.position} facing {ship.up}, {Object.FindObjectsOfType<Bullet>().Length} bullets flying");

EnemyController enemy = Object.FindObjectsOfType<EnemyController>().First();
Bullet bullet = Object.FindObjectsOfType<Bullet>().First();
enemy.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(bullet.gameObject));
bullet.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(enemy.gameObject));
bool dead = enemy.GetComponent<Animator>().GetBool(AnimationHashList.deadAnimationHash);
Console.WriteLine($"hit: enemy dead {dead}, coins shown {Object.FindObjectsOfType<Coin>().Length}");
enemy.gameObject.SendMessage("Dead");
Console.WriteLine($"kill: score {UIController.inst.scoreText.text}, gold {UIController.inst.getGoldText.text}, fever gauge {UIController.inst.feverSlider.value:0.00}");

joy.OnPointerUp(new PointerEventData());
Engine.Run(2f);
EnemyController crash = Object.FindObjectsOfType<EnemyController>().First();
Console.WriteLine($"release: {Object.FindObjectsOfType<EnemyController>().Length} enemies closing in, score {UIController.inst.scoreText.text}");
ship.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(crash.gameObject));
Console.WriteLine($"crash: joystick on {PlayerController.Inst.joyStickAdd.activeSelf}");
ship.gameObject.SendMessage("DeadSound");
ship.gameObject.SendMessage("Dead");
Engine.Run(0.5f);
Console.WriteLine($"game over: score {DeadSign.inst.scoreText.text}, {DeadSign.inst.getGoldText.text}, {DeadSign.inst.rewardAD.text.Replace('\n', ' ')}");

DeadSign.inst.homeButton.onClick.Invoke();
Engine.Run(0.1f);
Console.WriteLine("home: gold " + HomeUIController.inst.goldText.text);
