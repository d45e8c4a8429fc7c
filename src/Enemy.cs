/*
 * Base enemy that chases the player, flips to face it, loses hp to bullets and, on death, adds
 * score and may drop a power-up. Start takes the first Worm in the scene as the target, so a Worm
 * must exist before any enemy starts. Update runs the death check before moving.
 */
using TMPro;
using UnityEngine;

public class Enemy : Entity
{
    public GameObject powerup;
    public GameObject powerUp;
    protected Worm playerScript;
    protected GameObject playerGameObject;
    protected Rigidbody2D rb;
    private Worm player;
    void Start()
    {
        playerScript = FindFirstObjectByType<Worm>();
        playerGameObject = playerScript.gameObject;
        rb = GetComponent<Rigidbody2D>();

        player = FindFirstObjectByType<Worm>();
    }
    public virtual void Movement()
    {
     // Moves straight at the player by at most speed times frame time, never overshooting.
     transform.position = Vector2.MoveTowards(transform.position, playerGameObject.transform.position, speed * Time.deltaTime);
    }
    private void FlipSprite()
    {
        // The 10-unit gap on each side leaves a band around the player where the facing stays as
        // it was.
        if (transform.position.x < playerGameObject.transform.position.x - 10)
        {
            transform.localScale = new Vector3(-1, transform.localScale.y, transform.localScale.z);
        }
        if (transform.position.x > playerGameObject.transform.position.x + 10)
        {
            transform.localScale = new Vector3(1, transform.localScale.y, transform.localScale.z);
        }
    }
    protected override void Update()
    {
        DestroyGameObject();
        Movement();
        FlipSprite();
    }
    protected override void OnCollisionEnter2D(Collision2D collision)
    {
        base.OnCollisionEnter2D(collision);
        if (collision.gameObject.tag == "Player")
        {
            Destroy(gameObject);
        }

        if (collision.gameObject.tag == "Bullet")
        {
            hp--;
        }
    }
    protected virtual void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Bullet")
        {
            hp--;
        }
    }
    protected override void DestroyGameObject()
    {
        if (hp <= 0)
        {
            Destroy(gameObject);
            // Destroy only takes effect at the end of the frame, so the score and drop below still
            // run.
            player.score += 100;
            PowerUpDrop();
        }
    }
    private void PowerUpDrop()
    {
        // Integer Range excludes 40, so each of the two drops has a 1 in 39 chance per kill.
        int chance = Random.Range(1, 40);
        if (chance == 3)
       {
            GameObject droppedPowerUp = Instantiate(powerup, transform.position, transform.rotation);
            droppedPowerUp.GetComponent<PowerUps>().speedPickUp = true;
       }

        if(chance == 2)
        {
            GameObject droppedPowerUp = Instantiate(powerUp, transform.position, transform.rotation);
            droppedPowerUp.GetComponent<PowerUps>().hpPickUp = true;
        }

    }
}
