/*
 * Each frame logs the name of the nearest object within 10 units, found by a zero-length circle
 * cast on the default layers with no tag filter. Distances are measured to each hit's transform
 * position, not to the contact point.
 */
using UnityEngine;

public class SphereRaycastTest : MonoBehaviour
{
    private GameObject bestTarget;

    // Update is called once per frame
    void Update()
    {
        Vector2 sphereCastPosition = new Vector2(transform.position.x, transform.position.y);
        RaycastHit2D[] hits = Physics2D.CircleCastAll(sphereCastPosition, 10, new Vector2(1, 1), 0f);

        if (hits.Length == 0)
        {
            return;
        }

        bestTarget = hits[0].collider.gameObject;
        float closestDistance = Vector2.Distance(sphereCastPosition, bestTarget.transform.position);

        for (int i = 1; i < hits.Length; i++)
        {
            float distance = Vector2.Distance(sphereCastPosition, hits[i].transform.position);
            if (distance < closestDistance)
            {
                bestTarget = hits[i].collider.gameObject; 
                closestDistance = distance;
            }

        }
        Debug.Log(bestTarget.gameObject.name);
    }
}
