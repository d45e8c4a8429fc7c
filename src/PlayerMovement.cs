/*
 * Moves the object along x at moveSpeed in the direction set by MoveLeft, MoveRight and
 * StopMoving, which the worm's buttons call. It mirrors the object only when the direction
 * changes.
 */
using UnityEngine;

public class PlayerMovement : MonoBehaviour
{
    public float moveSpeed = 5f;
    private bool facingRight = true;
    private float moveDirection;

    public void MoveLeft()
    {
        moveDirection = -1;
        if (facingRight) Flip();
    }

    public void MoveRight()
    {
        moveDirection = 1;
        if (!facingRight) Flip();
    }

    public void StopMoving()
    {
        moveDirection = 0;
    }

    private void Flip()
    {
        facingRight = !facingRight;
        Vector3 scaler = transform.localScale;
        scaler.x *= -1;
        transform.localScale = scaler;
    }

    void Update()
    {
        // For example, a direction of -1 and a speed of 5 move the object 5 units left per second,
        // whatever the frame rate.
        transform.Translate(Vector2.right * moveDirection * moveSpeed * Time.deltaTime);
    }
}
