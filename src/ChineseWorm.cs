/*
 * Worm variant whose shot fires a ShurikenWeapon volley, using the first one found after base
 * setup.
 */
using UnityEngine;

public class ChineseWorm : Worm
{
    private ShurikenWeapon shurikenWeaponScript;

    protected override void Start()
    {
        base.Start();
        shurikenWeaponScript = FindFirstObjectByType<ShurikenWeapon>();

    }
    protected override void OnShooting()
    {
        shurikenWeaponScript.SpawnShurikens();
    }
}
