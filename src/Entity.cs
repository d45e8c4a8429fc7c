/*
 * Base class holding hp, speed and base attack, which EntityBasic sets after spawning; each Update
 * removes the object once hp is zero or less.
 */
using UnityEngine;

public class Entity : MonoBehaviour
{
    protected float hp;
    protected float speed;
    protected float baseAtk;
   
    public virtual void EntityBasic(float _hp, float _speed, float _baseAtk)
    {
        hp = _hp;
        speed = _speed;
        baseAtk = _baseAtk;
    }

    public virtual float TakeDamage(float damage)
    {
        // No floor at zero: hp 1 taking 3 damage returns -2, which still counts as dead.
        hp = hp - damage;
        return hp;
    }

    protected virtual void DestroyGameObject()
    {
        if (hp <= 0)
        {
            Destroy(gameObject);
        }
    }

    protected virtual void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "bullet")
        {
            hp--;
        }
    }

    protected virtual void Update()
    {
        DestroyGameObject();
    }
    public float GetHp()
    {
        return hp;
    }
}
