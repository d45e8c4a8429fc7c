/*
 * Enemy that never moves or flips; its Update only runs the death check.
 */
using UnityEngine;

public class Frog : Enemy
{

    protected override void Update()
    {
        DestroyGameObject();
    }
}
