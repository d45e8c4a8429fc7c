using UnityEngine;

public class Arrow : MonoBehaviour
{
    public int hitLimit = 3;

    private int enemiesHit;
    public Rigidbody2D rb;

    public LayerMask enemyLayer;

    public float arrowSpeed = 10f;


    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();

        rb.velocity = transform.right * arrowSpeed;
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        // The counter rises on every trigger contact, enemy or not, so walls and pickups also use
        // up the hit limit.
        enemiesHit++;

        if (collision.CompareTag("Enemy"))
        {
            Debug.Log("Enemy hit!");
            // With hitLimit 3 the arrow passes through two hits and is removed on the third that
            // lands on an enemy.
            if (enemiesHit >= hitLimit) 
            {
                Destroy(gameObject);
            }
        }
    }
}
