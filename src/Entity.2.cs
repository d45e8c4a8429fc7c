using UnityEngine;
using UnityEngine.UI;

public class Entity : MonoBehaviour
{
    protected float hp;
    protected float moveSpeed;
    protected float jumpForce;

    /// <summary>
    /// Must run before Start so subclasses read these values; until then all three are 0.
    /// </summary>
    public void EntityBasic(float hp, float moveSpeed, float jumpForce)
    {
        this.hp = hp;
        this.moveSpeed = moveSpeed;
        this.jumpForce = jumpForce;
    }
    protected virtual void Start()
    {

    }
    protected virtual void OnCollisionEnter2D(Collision2D collision)
    {
        
    }

    protected virtual void Update()
    {
        
    }

    public float GetHp()
    {
        return this.hp;
    }
}
