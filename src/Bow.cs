/*
 * Fires a projectile along the bow's right direction, then blocks more shots until a cooldown
 * coroutine clears the flag. Shoot spawns bulletPrefab at the spawn point, turns it to face that
 * direction and passes the same direction to the ShootingMecanics component.
 */
using System.Collections;
using UnityEngine;


public class Bow : MonoBehaviour
{
    public GameObject bulletPrefab;
    [SerializeField] private float cooldownTime = 0.4f;
    private bool canShoot = true;
    private SpriteRenderer spriteRenderer;
    private Gun thisGun;
    [SerializeField] private Transform bulletSpawnPosition;
    [SerializeField] private Sprite[] images;
    [SerializeField] private ShootingMecanics shootingMecanic;
    private float speed;
    private float recoil;
    private float damage;
    [SerializeField] private Sprite image;
    [SerializeField] private AudioSource shootSound;



    void Start()
    {
        thisGun = GetComponent<Gun>();
    }

    void Update()
    {
        
    }
    public void Shoot()
    {
        if (canShoot)
        {
            Debug.Log("BiepBoop");

            GameObject bullet = Instantiate(bulletPrefab, bulletSpawnPosition.position, Quaternion.identity);

            Vector3 direction = transform.right;

            // Aim angle in degrees; a direction of (0, 1) gives 90, so the bullet's right axis
            // points up.
            float rotation = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
            bullet.transform.rotation = Quaternion.Euler(0, 0, rotation);
            shootingMecanic.FireProjectile(direction, 20f, 5f);
            // Set again by Cooldown after cooldownTime, 0.4 seconds by default.
            canShoot = false;

            StartCoroutine(Cooldown());

        }
    }

    private IEnumerator Cooldown()
    {
        
        yield return new WaitForSeconds(cooldownTime);

        canShoot = true;
    }
}
