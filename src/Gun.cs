/*
 * Aims this object each frame at the nearest enemy within a 10-unit circle, rotating it about z
 * and matching its scale signs to the parent's facing. When a frame finds no enemy, the previous
 * target is kept and aiming continues toward it. If no target has ever been found, Update does
 * nothing.
 */
using System.Collections.Generic;
using UnityEngine;

public class Gun : MonoBehaviour
{
    public Rigidbody2D rigidbody;
    private SpriteRenderer spriteRenderer;
    private Animator animator;

    private Collider2D collider;

    private InViewCheck check;

    int enemyLayerMask;

    List<GameObject> targets = new List<GameObject>();

    Worm player; GameObject playerGameobject;

    [SerializeField]
    GameObject bestTarget;

    void Start()
    {
        enemyLayerMask = LayerMask.GetMask("Enemy");
        rigidbody = GetComponent<Rigidbody2D>();
        animator = GetComponent<Animator>();
        spriteRenderer = GetComponent<SpriteRenderer>();
        collider = GetComponent<Collider2D>();
        check = FindObjectOfType<InViewCheck>();
        player = FindFirstObjectByType<Worm>();
    }

    void Update()
    {
        ClosestEnemy();

        if (bestTarget == null) return;

        Vector3 direction = bestTarget.transform.position - transform.position;
        // This is the angle in degrees from the +x axis: an offset of (1, 1) gives 45 and an
        // offset of (-1, 0) gives 180.
        float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;

        transform.rotation = Quaternion.Euler(0, 0, angle);
        // A parent is required here, and a negative x scale on it is read as facing left.
        bool facingLeft = transform.parent.localScale.x < 0;
        Vector3 vectorScale = transform.localScale;

        // Abs is taken before negating, so the sign is set outright and repeated frames don't
        // toggle the scale.
        if (facingLeft)
        {
            vectorScale.y = Mathf.Abs(vectorScale.y) * -1;
        
            vectorScale.x = Mathf.Abs(vectorScale.x) * -1;
        }
        else
        {
            vectorScale.y = Mathf.Abs(vectorScale.y);
        
            vectorScale.x = Mathf.Abs(vectorScale.x);
        }
        transform.localScale = vectorScale;
    }

    void ClosestEnemy()
    {
        Vector2 pos = new Vector2(transform.position.x, transform.position.y);
        // With a cast distance of zero, this is a circle overlap of radius 10 at pos, so the
        // direction vector has no effect. Only Enemy-layer colliders are returned.
        RaycastHit2D[] raycastHit2Ds= Physics2D.CircleCastAll(pos, 10f, new Vector2(1.0f ,1.0f), 0.0f, enemyLayerMask);
        if(raycastHit2Ds.Length == 0) return;
        
        // The first hit is the starting candidate. A later hit replaces it only if it is tagged
        // Enemy and strictly closer, so on a tie the earlier hit stays.
        bestTarget = raycastHit2Ds[0].collider.gameObject;
        float closestDistance = Vector2.Distance(pos, bestTarget.transform.position);
        for (int i = 1; i < raycastHit2Ds.Length; i++)
        {
            if (raycastHit2Ds[i].collider.CompareTag("Enemy"))
            {
                float distance = Vector2.Distance(pos, raycastHit2Ds[i].transform.position);
                if (distance < closestDistance)
                {
                    bestTarget = raycastHit2Ds[i].collider.gameObject;
                    closestDistance = distance;
                }
            }
        }
        Debug.Log(bestTarget.gameObject.name);
    }
}
