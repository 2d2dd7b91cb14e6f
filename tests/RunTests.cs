/*
 * Tests a run from countdown to fever. Touching the joystick fires bullets after a short delay,
 * dragging steers and turns the ship, and releasing stops the fire. Waves raise the score and
 * enemy speed and bring free enemies back just outside the view. Kills give score and gold, lower
 * the gauge and, once it is empty, start a fever that kills on contact.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class RunTests : GameTest
{
    static Rigidbody2D Body(EnemyController enemy) => enemy.GetComponent<Rigidbody2D>();
    /// <summary>
    /// An enemy counts as dead once its dead animation flag is set.
    /// </summary>
    static bool IsDead(Component c) => c.GetComponent<Animator>().GetBool(AnimationHashList.deadAnimationHash);

    [Fact]
    public void CountdownShowsThreeTwoOneGoAndTurnsTheJoystickOnAtGo()
    {
        Home();
        HomeUIController.inst.playButton.onClick.Invoke();
        // The countdown shows 3 at 0.1 s and changes once a second, with the joystick off until
        // GO.
        Engine.Run(0.1f);
        foreach (string shown in new[] { "3", "2", "1" })
        {
            Assert.Equal(shown, GameController.Inst.startTimer.timeText.text);
            Assert.False(PlayerController.Inst.joyStickAdd.activeSelf);
            Engine.Run(1f);
        }
        Assert.Equal("GO", GameController.Inst.startTimer.timeText.text);
        Assert.True(PlayerController.Inst.joyStickAdd.activeSelf);
    }

    [Fact]
    public void TouchFiresPooledBulletsDragSteersClampedAndReleaseStopsFire()
    {
        Go();
        Press();
        Engine.Run(0.1f);
        Assert.Empty(All<Bullet>());
        Engine.Run(0.15f);
        // No bullet within 0.1 s of the press; by 0.25 s there is one, pointing straight up.
        Assert.Equal(1f, Assert.Single(All<Bullet>()).transform.up.y);
        var seen = new HashSet<Bullet>();
        for (int frame = 0; frame < 100; frame++)
        {
            Engine.Run(0.02f);
            seen.UnionWith(All<Bullet>());
        }
        // Over 100 frames of 0.02 s, 2 s of fire, only 2 to 4 distinct Bullet objects appear, so
        // bullets are reused.
        Assert.InRange(seen.Count, 2, 4);

        Stick.OnDrag(At(540 + 1920, 960));
        Engine.Run(0.5f);
        Transform ship = PlayerController.Inst.transform;
        // A drag of 1920 px to the right moves the ship no further than about x = 1.5 and turns
        // it, and its bullets, to face +x.
        Assert.InRange(ship.position.x, 1.45f, 1.55f);
        Assert.Equal((1f, 0f), (ship.up.x, ship.up.y));
        Assert.All(All<Bullet>(), bullet => Assert.Equal(1f, bullet.transform.up.x));

        Stick.OnPointerUp(At(540 + 1920, 960));
        Engine.Run(0.5f);
        Assert.Empty(All<Bullet>());
        // Releasing clears every bullet within 0.5 s and hides the joystick background.
        Assert.False(Stick.bgImg.gameObject.activeSelf);
    }

    [Fact]
    public void WavesRaiseScoreAndStageAndSpawnEnemiesJustOffScreenReusingFreeOnes()
    {
        Go();
        Engine.Run(1f);
        Assert.Equal(0, GameController.Inst.score);
        Engine.Run(0.5f);
        // The score is still 0 at 1 s and reaches 1 at 1.5 s.
        Assert.Equal(1, GameController.Inst.score);

        GameController.Inst.score = 100;
        Engine.Run(0.5f);
        Assert.True(GameController.Inst.difficultSiren.activeSelf);
        Assert.Equal(0.35f, GameController.Inst.enemySpeed);
        GameController.Inst.difficultSiren.SetActive(false);
        GameController.Inst.score = 800;
        Engine.Run(0.5f);
        Assert.True(GameController.Inst.difficultSiren.activeSelf);
        // Scores of 100 and 800 each raise the siren and set the enemy speed to 0.35 and 0.4.
        Assert.Equal(0.4f, GameController.Inst.enemySpeed);

        EnemyController enemy = All<EnemyController>()[0];
        enemy.gameObject.SetActive(false);
        Engine.Run(0.2f);
        Assert.True(enemy.gameObject.activeSelf);
        // Maps the position to viewport units for a camera at the origin. Orthographic size 5
        // gives a height of 10 and a width of 10 × 1080 / 1920 = 5.625, so x = 0 maps to 0.5.
        float x = enemy.transform.position.x / 5.625f + 0.5f, y = enemy.transform.position.y / 10f + 0.5f;
        Assert.True(x < 0 || x > 1 || y < 0 || y > 1);
        Assert.InRange(x, -0.11f, 1.11f);
        // The reused enemy must lie outside the view, but no more than 0.11 of a screen beyond its
        // edge.
        Assert.InRange(y, -0.11f, 1.11f);
    }

    [Fact]
    public void ABulletKillsAnEnemyWhoseDeathGivesScoreGoldAndLowersTheGauge()
    {
        Go();
        Bullet bullet = Fire();
        Engine.Run(1.5f);
        EnemyController enemy = All<EnemyController>()[0];
        Hit(enemy, bullet);
        Hit(bullet, enemy);
        Assert.True(IsDead(enemy));
        // The bullet and the enemy are told of the hit both ways: the enemy plays its death and
        // stops, the bullet goes away, and one coin appears at the enemy's x and is gone 0.5 s
        // later.
        Assert.Equal(0f, Body(enemy).velocity.x);
        Assert.False(bullet.gameObject.activeSelf);
        Assert.Equal(enemy.transform.position.x, Assert.Single(All<Coin>()).transform.position.x);
        Engine.Run(0.5f);
        Assert.Empty(All<Coin>());

        int score = GameController.Inst.score;
        enemy.gameObject.SendMessage("Dead");
        Assert.False(enemy.gameObject.activeSelf);
        Assert.Equal((score + 3).ToString(), UIController.inst.scoreText.text);
        Assert.Equal("5", UIController.inst.getGoldText.text);
        // The Dead message removes the enemy, adds 3 to the score, shows 5 gold and lowers the
        // gauge from 1 by 0.01.
        Assert.Equal(0.99f, UIController.inst.feverSlider.value, 3);
    }

    [Fact]
    public void AnEnemyThatDriftsOffScreenIsReusedFromRestTowardTheShip()
    {
        Go();
        Engine.Run(1.5f);
        EnemyController enemy = All<EnemyController>()[0];
        enemy.transform.position = Vector3.zero;
        Engine.Run(0.02f);
        Body(enemy).velocity = new Vector2(0, 50);
        Engine.Run(3.5f);
        Vector3 toShip = PlayerController.Inst.transform.position - enemy.transform.position;
        Vector2 velocity = Body(enemy).velocity;
        // The enemy is pushed off screen; 3.5 s later its velocity has zero cross product with,
        // and positive dot product toward, the line to the ship.
        Assert.Equal(0f, velocity.x * toShip.y - velocity.y * toShip.x, 3);
        Assert.True(velocity.x * toShip.x + velocity.y * toShip.y > 0);
    }

    [Fact]
    public void AnEmptyGaugeStartsFeverThatKillsOnTouchAndEndsWithTheGaugeFull()
    {
        Go();
        Engine.Run(1.5f);
        UIController ui = UIController.inst;
        int kills = 0;
        while (!ui.feverFlag && kills < 200)
        {
            All<EnemyController>()[0].gameObject.SendMessage("Dead");
            kills++;
            Engine.Run(0.2f);
        }
        // At 0.01 per kill, the gauge empties after about 100 kills; one more is allowed for float
        // rounding, and the loop stops at 200.
        Assert.InRange(kills, 100, 101);
        Assert.True(ui.feverObject.activeInHierarchy);
        EnemyController enemy = All<EnemyController>()[0];
        Hit(enemy, ui.feverObject.transform);
        Assert.True(IsDead(enemy));
        // During fever the fever object kills an enemy it touches, and that kill drops one coin.
        Assert.Single(All<Coin>());

        Engine.Run(5f);
        Assert.False(ui.feverFlag);
        Assert.False(ui.feverObject.activeSelf);
        // After 5 s the fever ends, its object is hidden and the gauge is full again.
        Assert.Equal(1f, ui.feverSlider.value);
    }
}
