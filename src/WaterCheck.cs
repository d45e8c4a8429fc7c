using UnityEngine;

public class WaterCheck : MonoBehaviour
{
    public LayerMask waterLayer;
    public GameObject boatPrefab;
    public float rayDistance = 1.5f; // Raycast distantie
    [SerializeField]
    private GameObject currentBoat;
    public Vector3 boatOffset; // Offset voor positie van de boot

    void Start()
    {
        // Overrides any mask set in the inspector; without a layer named Water the mask is 0 and
        // the ray never hits.
        waterLayer = LayerMask.GetMask("Water"); // Zorg ervoor dat "Water" de naam is van de layer
    }

    void Update()
    {
        // Spawn once on entering water, follow while on it, destroy on leaving, so at most one
        // boat exists.
        if (IsOnWater())
        {
            Debug.Log("Player is on Water");
            if (currentBoat == null)
            {
                SpawnBoat();
            }
            else
            {
                FollowPlayer(); // Zorg ervoor dat de boot de speler volgt als ze voortbewegen
            }
        }
        else
        {
            Debug.Log("Player is not on Water");
            if (currentBoat != null)
            {
                DestroyBoat();
            }
        }
    }

    bool IsOnWater()
    {
        // Only colliders on the water mask within rayDistance below the pivot count.
        RaycastHit2D hit = Physics2D.Raycast(transform.position, Vector2.down, rayDistance, waterLayer);
        if (hit.collider != null)
        {
            Debug.Log($"Raycast hit object: {hit.collider.gameObject.name}\nHit position: {hit.point}\nHit object layer: {LayerMask.LayerToName(hit.collider.gameObject.layer)}");
            return true;
        }
        return false;
    }

    void SpawnBoat()
    {
        // boatOffset is added unscaled, so it does not mirror when the player flips.
        Vector3 spawnPosition = transform.position + boatOffset;
        currentBoat = Instantiate(boatPrefab, spawnPosition, Quaternion.identity);
        Debug.Log($"Boat spawned at position: {spawnPosition}"); // Debug bericht bij boot spawn
    }

    void DestroyBoat()
    {
        Destroy(currentBoat);
        Debug.Log("Boat destroyed"); // Debug bericht bij boot destruction
        // Cleared at once so Update's null check sees no boat; Destroy itself only takes effect at
        // the end of the frame.
        currentBoat = null;
    }

    void FollowPlayer()
    {
        currentBoat.transform.position = transform.position + boatOffset;
        FlipBoatWithPlayer(); // Zorg ervoor dat de boot met de speler meebeweegt en flipt
    }

    void FlipBoatWithPlayer()
    {
        // The boat's x scale always gets the opposite sign of the player's x scale.
        Vector3 playerScale = transform.localScale;
        Vector3 boatScale = currentBoat.transform.localScale;

        // Verander de schaal van de boot op basis van de flip-status van de speler
        if (playerScale.x > 0)
        {
            boatScale.x = -Mathf.Abs(boatScale.x); // Flip de boot naar links
        }
        else
        {
            boatScale.x = Mathf.Abs(boatScale.x); // Flip de boot naar rechts
        }
        currentBoat.transform.localScale = boatScale;
    }
}
