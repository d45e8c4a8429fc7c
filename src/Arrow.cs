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
        // Only enemies count toward the hit limit; walls and pickups do not use it up.
        if (collision.CompareTag("Enemy"))
        {
            enemiesHit++;
            Debug.Log("Enemy hit!");
            // With hitLimit 3 the arrow passes through two enemies and is removed on the third.
            if (enemiesHit >= hitLimit) 
            {
                Destroy(gameObject);
            }
        }
    }
}
