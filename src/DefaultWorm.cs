/*
 * Worm variant with no members of its own, so it keeps Worm's behaviour.
 */
using UnityEngine;

public class DefaultWorm : Worm
{
    
}
