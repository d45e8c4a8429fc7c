/*
 * Enemy with no changes; it chases, flips and dies as Enemy does.
 */
using UnityEngine;

public class Mouse : Enemy
{
}
