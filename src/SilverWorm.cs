/*
 * Worm variant with no members of its own, so it behaves as Worm.
 */
using UnityEngine;

public class SilverWorm : Worm
{
}
