/*
 * Removes its own object on a non-trigger collision with an object tagged Bullet.
 */
using UnityEngine;

public class DestroyFly : MonoBehaviour
{
    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("Bullet"))
        {
            
            Destroy(gameObject);
        }
    }
}
