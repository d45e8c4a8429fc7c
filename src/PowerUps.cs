/*
 * When a Player-tagged object touches it, applies a health or speed bonus through the worm and
 * movement script found at start, then destroys itself.
 */
using UnityEngine;

public class PowerUps : MonoBehaviour
{
    [SerializeField]
    private Rigidbody2D rigidbody;
    private Worm worm;
    private PlayerMovement playerMovement;

    public bool speedPickUp;
    public bool hpPickUp;

    void Start()
    {
        rigidbody = GetComponent<Rigidbody2D>();
        playerMovement = FindObjectOfType<PlayerMovement>();
        worm = FindFirstObjectByType<Worm>();
    }

    private void Update()
    {
        print("current: " + worm.GetCurrentHp());
        print("get" + worm.GetHp());
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            WelkePowerUp();
            Destroy(gameObject);
        }
    }

    private void WelkePowerUp()
    {
        // Health is granted only below the maximum. Otherwise a pickup with speedPickUp set adds 1
        // to moveSpeed, so a pickup with both flags set gives speed at full health.
        if (hpPickUp == true && worm.GetCurrentHp() < worm.GetHp())
        {
            worm.HpPlus();
            print(worm.GetHp());
        }
        else
        {
            if (speedPickUp == true) playerMovement.moveSpeed += 1;
        
        }
    }
}
