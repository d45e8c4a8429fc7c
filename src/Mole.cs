/*
 * Chasing Enemy that replays its sound whenever it has stopped, so it loops while alive.
 */
using UnityEngine;

public class Mole : Enemy
{
    [SerializeField] private AudioSource enemySound; 
    protected override void Update()
    {
        base.Update();
        if (!enemySound.isPlaying)
        {
            enemySound.Play();
        }
    }
}
