/*
 * Bullet pushed once along its right axis by BulletMovement and removed on its first collision or
 * about two seconds after it starts updating.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MiniGunBullet : MonoBehaviour
{
    [SerializeField] private Rigidbody2D rb;
    private float speed = 20f;
    private float timeTillDestroy = 2f;

    // Update is called once per frame
    void Update()
    {
        // A new two-second timer starts every frame; the earliest one ends the bullet, and the
        // rest stop with it.
        StartCoroutine(DestroyBullet(timeTillDestroy));
    }
    public void BulletMovement()
    {
        rb = GetComponent<Rigidbody2D>();
        Vector2 shootDirection = transform.right;
        rb.AddForce(shootDirection * speed, ForceMode2D.Impulse);

    }
    void OnCollisionEnter2D(Collision2D collision)
    {
        Destroy(gameObject);

    }
    private IEnumerator DestroyBullet(float time)
    {
        yield return new WaitForSeconds(time);
        Destroy(gameObject);
    }

}
