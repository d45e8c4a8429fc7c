/*
 * Aims at the nearest enemy within 10 units every frame and fires MiniGunBullets while
 * ShootBullets is called. ClosestTarget fills the field RotateToTarget reads, and each bullet
 * copies the gun's current rotation, so the Update aim decides where shots go.
 */
using UnityEngine;

public class MiniGun : MonoBehaviour
{
    [SerializeField] private MiniGunBullet bulletPrefab;
    private float cooldown = 0.05f;
    [SerializeField] private GameObject closestTarget;
    [SerializeField] private GameObject shootPosition;
    private int enemyLayerMask;
    private MiniGunBullet bullet;
    private float time;
    // Start is called before the first frame update
    void Start()
    {
        enemyLayerMask = LayerMask.GetMask("Enemy");
    }

    // Update is called once per frame
    void Update()
    {
        RotateToTarget();
    }
    public void ShootBullets()
    {

        // With a 0.05 second cooldown and one check per call, at 60 frames per second a shot fires
        // about every fourth frame.
        if (Time.time > time + cooldown)
        {
            bullet = Instantiate(bulletPrefab, new Vector2(shootPosition.transform.position.x, shootPosition.transform.position.y), transform.rotation);
            bullet.BulletMovement();

            time = Time.time;
        }
         
    }
    public void RotateToTarget()
    {
        ClosestTarget();
        if (closestTarget == null)
        {
            return;
        }

        Vector3 direction = closestTarget.transform.position - transform.position;
        float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
        transform.rotation = Quaternion.Euler(0f, 0f, angle);


        bool facingLeft = transform.parent.localScale.x < 0;


        Vector3 localScale = transform.localScale;
        localScale.y = Mathf.Abs(localScale.y) * (facingLeft ? -1 : 1);
        localScale.x = Mathf.Abs(localScale.x) * (facingLeft ? -1 : 1);
        transform.localScale = localScale;
        
    }

    private void ClosestTarget()
    {
        Vector2 sphereCastPosition = new Vector2(transform.position.x, transform.position.y);
        // Distance 0 makes the cast a plain overlap of a radius-10 circle, so the direction has no
        // effect.
        RaycastHit2D[] hits = Physics2D.CircleCastAll(sphereCastPosition, 10, new Vector2(1, 1), 0f, enemyLayerMask);

        if (hits.Length == 0)
        {
            // With no hits the previous closestTarget is kept, and RotateToTarget still aims at it
            // while it exists.
            return;
        }

        closestTarget = hits[0].collider.gameObject;
        float closestDistance = Vector2.Distance(sphereCastPosition, closestTarget.transform.position);

        for (int i = 1; i < hits.Length; i++)
        {
            // The first hit seeds the choice without a tag check; later hits must be tagged Enemy
            // and strictly nearer to replace it.
            if (hits[i].collider.CompareTag("Enemy") && Vector2.Distance(sphereCastPosition, hits[i].transform.position) < closestDistance)
            {
                closestTarget = hits[i].collider.gameObject; 
                closestDistance = Vector2.Distance(sphereCastPosition, hits[i].transform.position);
            }

        }

    }
}
