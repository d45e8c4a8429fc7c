/*
 * Remembers the last Enemy-tagged collider that entered this trigger, and destroys Bullet-tagged
 * objects that leave it.
 */
using UnityEngine;

public class InViewCheck : MonoBehaviour
{

    private GameObject enemy;
    private void OnTriggerExit2D(Collider2D other)
    {
        if(other.CompareTag("Bullet")) Destroy(other.gameObject);
        if (other.CompareTag("Enemy"))
        {
            // Any enemy that leaves clears the reference, even if another enemy is still inside.
            enemy = null;
        }
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Enemy"))
        {
            Debug.Log("Enemy entered the hitbox!");
            enemy = other.gameObject;
        }
    }

    public GameObject EnemyCheck()
    {
        return enemy;
    }
}
