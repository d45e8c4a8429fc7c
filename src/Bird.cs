/*
 * Flying enemy that sweeps sideways around the player and switches to Enemy's chase once the
 * player is seen below it. Update replaces Enemy's and each frame runs the death check, the
 * downward scan, the turn test and one movement step, then replays its sound every three seconds.
 */
using TMPro;
using UnityEngine;

public class Bird : Enemy
{
    private bool movementSet = false;
    [SerializeField] private bool moveDirection = false;
    [SerializeField] private AudioSource enemySound; 
    private float soundCooldown = 3f;
    private float nextSoundTime = 0f;
    
    private void MovementSwitch()
    {
        // The ray starts 0.6 units below the bird and reaches 100 units down; only the first
        // collider it meets is checked, so anything between bird and player hides the player.
        RaycastHit2D rigidbodyInformation = Physics2D.Raycast((Vector2)transform.position + new Vector2 (0f, -0.6f),
                                                              Vector2.down,
                                                              100f
                                                              );
        if (rigidbodyInformation.collider != null && rigidbodyInformation.collider.CompareTag("Player"))
        {
            // Nothing sets this back to false, so once the player is seen the bird chases for the
            // rest of its life.
            movementSet = true;
            
        }
    }
    protected override void Update()
    {
        DestroyGameObject();
        MovementSwitch();
        SwitchMovement();
        MovementBird();



        if (Time.time >= nextSoundTime)
        {
            enemySound.Play(); 
            nextSoundTime = Time.time + soundCooldown; 
        }
    }
    private void MovementBird()
    {
        if (movementSet == true)
        Movement();
        else
        {
            DefaultMovement();
        }
    }
    private void DefaultMovement()
    {
        if(moveDirection == false) {
        rb.transform.position += Vector3.right * Time.deltaTime * speed;
        }
        else
            rb.transform.position += (Vector3.left * Time.deltaTime * speed);

    }
    private void SwitchMovement()
    {
        if (transform.position.x < playerGameObject.transform.position.x -10)
        {
            transform.localScale = new Vector3 (-1, transform.localScale.y, transform.localScale.z);
            moveDirection = false;
        }
        if (transform.position.x > playerGameObject.transform.position.x + 10)
        {
            transform.localScale = new Vector3(1, transform.localScale.y, transform.localScale.z);
            moveDirection = true;
        }
    }
}
