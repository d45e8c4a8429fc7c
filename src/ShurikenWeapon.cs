/*
 * Aims at the nearest enemy within 10 units every frame and, when SpawnShurikens is called off
 * cooldown, throws five shurikens in the aimed direction. ClosestTarget stores the target in a
 * field that RotateToTarget reads, and every shuriken copies the weapon's rotation at spawn, so
 * the Update aim decides the throw.
 */
using UnityEngine;

public class ShurikenWeapon : MonoBehaviour
{
    [SerializeField] private ShurikenBullet shurikenPrefab;
    private float cooldown = 0.5f;
    private int amountOfShurikens = 5;
    [SerializeField] private GameObject closestTarget;
    private int enemyLayerMask;
    private ShurikenBullet shuriken;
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
    public void SpawnShurikens()
    {

        // Calls within 0.5 seconds of the last volley are ignored; the first volley needs half a
        // second of game time.
        if (Time.time > time + cooldown)
        {
            for (int i = 0;  i < amountOfShurikens; i++) 
            {

                // Offsets use world axes: a weapon at (2, 3) with rolls 0.7 and 0.4 spawns at
                // (2.7, 3.4), whatever the aim.
                float rngX = Random.Range(0f, 1.5f);
                float rngY = Random.Range(0f, 1f);
                shuriken = Instantiate(shurikenPrefab, new Vector2(transform.position.x + rngX, transform.position.y + rngY), transform.rotation);
                shuriken.ShootShuriken();
            }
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


        // When the parent is mirrored both local axes are negated, so a scale of (1, 1) becomes
        // (-1, -1).
        bool facingLeft = transform.parent.localScale.x < 0;


        Vector3 localScale = transform.localScale;
        localScale.y = Mathf.Abs(localScale.y) * (facingLeft ? -1 : 1);
        localScale.x = Mathf.Abs(localScale.x) * (facingLeft ? -1 : 1);
        transform.localScale = localScale;

    }

    private void ClosestTarget()
    {
        Vector2 sphereCastPosition = new Vector2(transform.position.x, transform.position.y);
        RaycastHit2D[] hits = Physics2D.CircleCastAll(sphereCastPosition, 10, new Vector2(1, 1), 0f, enemyLayerMask);

        if (hits.Length == 0)
        {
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
