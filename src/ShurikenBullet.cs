/*
 * Spinning projectile launched along its right axis by ShootShuriken and removed on its first
 * collision or about two seconds after spawning.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ShurikenBullet : MonoBehaviour
{
    [SerializeField] private Rigidbody2D rb;
    private float speed = 10f;
    private float timeTillDestroy = 2f;

    // Update is called once per frame
    void Update()
    {
        RotateShuriken();
        StartCoroutine(DestroyBullet(timeTillDestroy));
    }
    public void ShootShuriken()
    {
        rb = GetComponent<Rigidbody2D>();
        // Velocity is zeroed first so the 10-unit impulse alone sets the launch speed.
        rb.velocity = Vector2.zero;
        Vector2 shootDirection = transform.right;
        rb.AddForce(shootDirection * speed, ForceMode2D.Impulse);

    }
    void OnCollisionEnter2D(Collision2D collision)
    {
        Destroy(gameObject);

    }
    private void RotateShuriken()
    {
        // Spins 800 degrees per second about z, independent of the flight direction.
        transform.Rotate(0,0,800 * Time.deltaTime);
    }
    private IEnumerator DestroyBullet(float time)
    {
        yield return new WaitForSeconds(time);
        Destroy(gameObject);
    }

}
