/*
 * Moves a projectile with a single impulse and destroys it on its first collision with anything.
 */
using UnityEngine;

public class ShootingMecanics : MonoBehaviour
{
    [SerializeField]
    private Rigidbody2D rigidbody;
    private SpriteRenderer spriterenderer;

    private float damage;

    
    void Start()
    {
        rigidbody = GetComponent<Rigidbody2D>();
        spriterenderer = GetComponent<SpriteRenderer>();
    }

    public void FireProjectile(Vector2 direction, float pSpeed, float pDamage, Sprite pSprite)
    {
        // An impulse changes velocity by force divided by mass. A unit direction with speed 20 on
        // a body of mass 1 therefore starts it at 20 units per second.
        rigidbody.AddForce(direction * pSpeed, ForceMode2D.Impulse);
        spriterenderer.sprite = pSprite;
        damage = pDamage;
        print("Pieuw");
    }

    public void FireProjectile(Vector2 direction, float pSpeed, float pDamage)
    {
        rigidbody.AddForce(direction * pSpeed, ForceMode2D.Impulse);
        damage = pDamage;
        print("Pieuw");   
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        Destroy(gameObject);
    }
}
