/*
 * Drives one pooled enemy. On each enable it places itself just outside a random screen edge,
 * faces the player and is pushed toward where the player stood at that moment. Hits from player
 * bullets or fever kill it and drop a coin, while a player hit kills it without one. Dead turns
 * the kill into score and gold. Staying off screen for 3 seconds deactivates it so
 * GameController's pool can reuse it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemyController : MonoBehaviour
{
    Vector3 spawnPos;
    Animator anim;
    Transform targetTf;
    public float speed;
    Rigidbody2D rb2d;
    SpriteRenderer thisImage;
    Coroutine turnOffCor;

    private void Awake()
    {
        rb2d = GetComponent<Rigidbody2D>();
        anim = GetComponent<Animator>();
        thisImage = GetComponent<SpriteRenderer>();
        targetTf = PlayerController.Inst.transform;
        Coloring();
    }
    public void Coloring()
    {
        // Chooses which colour channel is forced to 0.
        int rand = Random.Range(0, 3);
        float red;
        float green;
        float blue;
        bool flag = false;
        while (!flag)
        {
            red = Random.Range(0.3f, 0.85f);
            green = Random.Range(0.3f, 0.85f);
            blue = Random.Range(0.3f, 0.85f);
            // Each channel lies in 0.3 to 0.85, so the sum can reach 2.55 and the loop ends. The
            // dropped channel still counts toward the sum: red 0.8, green 0.75 and blue 0.5 sum to
            // 2.05, and with rand 0 this gives the colour (0.8, 0.75, 0).
            if ((red + green + blue) >= 2f)
            {
                if (rand == 0)
                {
                    thisImage.color = new Color(red, green, 0f);
                    flag = true;
                    break;
                }
                else if (rand == 1)
                {
                    thisImage.color = new Color(red, 0f, blue);
                    flag = true;
                    break;
                }
                else
                {
                    thisImage.color = new Color(0f, green, blue);
                    flag = true;
                    break;
                }
            }
        }
    }
    public void OnEnable()
    {
        // Viewport coordinates run from 0 to 1 across the screen. The low and high ranges sit up
        // to 0.1 beyond an edge, and alongEdge reaches past both ends, so corners are possible.
        // Case 0 is the left edge, 1 the right, 2 the top and 3 the bottom.
        int rand = Random.Range(0, 4);
        var outsideLow = Random.Range(-0.1f, 0f);
        var outsideHigh = Random.Range(1f, 1.1f);
        var alongEdge = Random.Range(-0.1f, 1.1f);

        if (rand == 0)
        {
            spawnPos = new Vector3(outsideLow, alongEdge, 0);
        }
        else if (rand == 1)
        {
            spawnPos = new Vector3(outsideHigh, alongEdge, 0);
        }
        else if (rand == 2)
        {
            spawnPos = new Vector3(alongEdge, outsideHigh, 0);
        }
        else if (rand == 3)
        {
            spawnPos = new Vector3(alongEdge, outsideLow, 0);
        }

        transform.position = Camera.main.ViewportToWorldPoint(spawnPos);
        speed = GameController.Inst.enemySpeed;
        Vector3 dir = targetTf.position - transform.position;
        // The direction is fixed at spawn, and the enemy does not steer after this.
        transform.up = dir;
        // A single impulse, scaled by 100 because enemySpeed runs only from 0.3 to 0.9. The object
        // is reused, so it starts from rest rather than adding to the velocity it left with.
        rb2d.velocity = Vector3.zero;
        rb2d.AddForce(dir.normalized * speed * 100);
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        // PBullet and Fever hits drop a coin, taken from GameController's pool and placed at this
        // position.
        if(collision.gameObject.CompareTag("PBullet"))
        {
            anim.SetBool(AnimationHashList.deadAnimationHash, true);
            rb2d.velocity = Vector3.zero;
            Coin currText = GameController.Inst.GetCoin();
            currText.transform.position = transform.position;
            currText.gameObject.SetActive(true);
        }
        else if(collision.gameObject.CompareTag("Player"))
        {
            anim.SetBool(AnimationHashList.deadAnimationHash, true);
            rb2d.velocity = Vector3.zero;
        }
        else if(collision.gameObject.CompareTag("Fever"))
        {
            anim.SetBool(AnimationHashList.deadAnimationHash, true);
            rb2d.velocity = Vector3.zero;
            Coin currText = GameController.Inst.GetCoin();
            currText.transform.position = transform.position;
            currText.gameObject.SetActive(true);
        }
    }
    private void OnDisable()
    {
        // Clears the dead flag so a reused enemy starts alive.
        anim.SetBool(AnimationHashList.deadAnimationHash, false);
    }
    public void Dead()
    {
        gameObject.SetActive(false);
        // Each kill adds 3 score and 5 gold. Outside fever it also takes 0.01 off the fever
        // slider.
        GameController.Inst.score += 3;
        GameController.Inst.getGold += 5;
        UIController.inst.UpdateScore();
        UIController.inst.UpdateGetGold();
        if(UIController.inst.feverFlag.Equals(false)) UIController.inst.feverSlider.value -= 0.01f;
    }

    private void OnBecameInvisible()
    {
        // Starts the 3-second deactivation timer when the renderer stops being visible.
        // OnBecameVisible cancels the timer if the enemy returns in time.
        if (gameObject.activeInHierarchy.Equals(true)) StartCor();
    }
    private void OnBecameVisible()
    {
        if (turnOffCor != null) StopCoroutine(turnOffCor);
    }

    private void StartCor()
    {
        turnOffCor = StartCoroutine(TurnOffTimer());
    }
    IEnumerator TurnOffTimer()
    {
        yield return new WaitForSeconds(3f);
        gameObject.SetActive(false);
    }
}
