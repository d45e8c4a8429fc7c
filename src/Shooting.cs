/*
 * Spawns a projectile at the spawn point along this object's right vector, then blocks further
 * shots until a cooldown coroutine ends. The aim comes from this object's rotation, which a Gun on
 * the same object turns toward its target every frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Shooting : MonoBehaviour
{
    Gun thisGun;
    
    [SerializeField]
    private ShootingMecanics shootingMecanic;
    [SerializeField]
    private Transform bulletSpawnPosition;

    [SerializeField]
    private Sprite[] images;
    private int type;
    private float speed;
    private float recoil;
    private float damage;
    [SerializeField]
    private Sprite image;
    private float[] projectileSpeed = {8, 12, 24};
    private float[] projectileRecoil = {8, 20, 2};
    private float[] projectileDamage = {2, 6, 0.5f};

    [SerializeField] 
    private AudioSource shootSound;
    [SerializeField] 
    private float cooldownTime = 0.4f;
    private bool canShoot = true;

    private void Start()
    {
        thisGun = GetComponent<Gun>();
    }

    void Update()
    {
        
    }
    public void Shoot()
    {
        if (!canShoot) return;

        ShootingMecanics newProjectile = Instantiate(shootingMecanic, bulletSpawnPosition.position, Quaternion.identity);
        Vector3 direction = transform.right;

        float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
        newProjectile.transform.rotation = Quaternion.Euler(0, 0, angle);
        // Launches with impulse 20 and damage 5 through the three-argument overload, which leaves
        // the projectile's sprite unchanged.
        newProjectile.FireProjectile(direction, 20f, 5f);

        // canShoot stays false for cooldownTime seconds (0.4 by default), so any Shoot call in
        // between returns at once.
        canShoot = false;

        StartCoroutine(Cooldown());
    }

    IEnumerator Cooldown()
    {
        yield return new WaitForSeconds(cooldownTime);
        canShoot = true;
    }
}
