using UnityEngine;

public class Frogger : MonoBehaviour
{
    public float detectionRadius = 5f; // Radius waarin de Frogger de speler detecteert
    public float shootingRadius = 10f; // Radius waarin de Frogger op de speler schiet
    public GameObject bulletPrefab;    // Prefab van de kogel die de Frogger schiet
    public float bulletSpeed = 10f;    // Snelheid van de kogel
    public float fireRate = 1f;        // Tijd in seconden tussen twee kogels

    private Transform playerTransform; // Transform van de speler om de afstand te berekenen
    private float nextFireTime;        // Tijd wanneer de volgende kogel geschoten kan worden
    private bool isFacingRight = true; // Houdt bij of de Frogger naar rechts kijkt
    private SpriteRenderer spriteRenderer; // SpriteRenderer van de Frogger

    /// <summary>
    /// The player is looked up only here; the reference is never refreshed afterwards.
    /// </summary>
    void Start()
    {
        // Vind het speler object in de scene
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        if (player != null)
        {
            playerTransform = player.transform;
        }
        else
        {
            Debug.LogError("No object with tag 'Player' found in the scene!");
        }

        // Verkrijg de SpriteRenderer component van de Frogger
        spriteRenderer = GetComponent<SpriteRenderer>();
        if (spriteRenderer == null)
        {
            Debug.LogError("No SpriteRenderer found on this object!");
        }
    }

    void Update()
    {
        // With no player found in Start, this Frogger never turns or shoots.
        if (playerTransform != null)
        {
            // Bereken de afstand tussen de Frogger en de speler
            float distanceToPlayer = Vector2.Distance(transform.position, playerTransform.position);

            // Controleer of de speler binnen de detectieradius is
            if (distanceToPlayer <= detectionRadius)
            {
                // Turning needs detectionRadius (5) but shooting reaches shootingRadius (10), so
                // between 5 and 10 units it can fire while facing away.
                HandleSpriteFlip();
            }

            // Controleer of de speler binnen de schietradius is
            if (distanceToPlayer <= shootingRadius && Time.time >= nextFireTime)
            {
                ShootBullet();
                // fireRate is a delay, not a rate: 1 gives one bullet per second, 0.5 gives two.
                nextFireTime = Time.time + fireRate;
            }
        }
    }

    // Flip de sprite als de speler aan de andere kant is
    void HandleSpriteFlip()
    {
        // Equal x positions trigger no flip, so the current facing is kept.
        if (playerTransform.position.x < transform.position.x && isFacingRight)
        {
            Flip();
        }
        else if (playerTransform.position.x > transform.position.x && !isFacingRight)
        {
            Flip();
        }
    }

    // Flip de sprite door de schaal aan te passen zonder SpriteRenderer te gebruiken
    void Flip()
    {
        isFacingRight = !isFacingRight;
        Vector3 scaler = transform.localScale;
        scaler.x *= -1; // Flip de X-schaal om de Frogger om te draaien
        transform.localScale = scaler;
    }

    // Schiet een kogel naar de speler
    void ShootBullet()
    {
        GameObject bullet = Instantiate(bulletPrefab, transform.position, Quaternion.identity);
        // Normalized in 3D before z is dropped, so a z difference between the two lowers the 2D
        // speed below bulletSpeed.
        Vector2 bulletDirection = (playerTransform.position - transform.position).normalized;
        Debug.Log("Bullet direction: " + bulletDirection); // Debug regel 

        Rigidbody2D rb = bullet.GetComponent<Rigidbody2D>();
        if (rb != null)
        {
            // Setting velocity directly ignores the bullet's mass, unlike an impulse.
            rb.velocity = bulletDirection * bulletSpeed;
        }
        else
        {
            Debug.LogError("No Rigidbody2D found on the bullet prefab!");
        }
    }
}
