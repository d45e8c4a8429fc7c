/*
 * Moves the body horizontally from the Horizontal input axis and faces it according to the sign of
 * that input.
 */
using UnityEngine;

public class MovementTesting : MonoBehaviour
{
    public float speed = 5f;
    private Rigidbody2D rb;
    private Vector3 originalScale;
    public bool flipped = false;

    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        originalScale = transform.localScale;
    }

    void Update()
    {
        float moveInput = Input.GetAxis("Horizontal");
        // Only x is driven here; the current y velocity is carried over, so vertical motion from
        // physics is kept.
        rb.velocity = new Vector2(moveInput * speed, rb.velocity.y);

        // Flip the object only when the input changes
        if (moveInput > 0)
        {
            // The scale is built from the stored original rather than by negating the current one,
            // so repeated frames give the same result. Zero input keeps the last facing.
            transform.localScale = new Vector3(Mathf.Abs(originalScale.x), originalScale.y, originalScale.z);
            flipped = false;
        }
        else if (moveInput < 0)
        {
            transform.localScale = new Vector3(-Mathf.Abs(originalScale.x), originalScale.y, originalScale.z);
            flipped = true;
        }
    }
}
