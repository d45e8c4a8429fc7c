/*
 * Worm variant that fires its MiniGun for as long as the shoot button is held. Pressing the button
 * sets OnHold, releasing clears it, and each Update while OnHold asks the MiniGun to shoot, whose
 * own cooldown limits the rate.
 */
using UnityEngine;
using UnityEngine.EventSystems;


public class GoudenWorm : Worm
{
    private MiniGun miniGunScript;
    [SerializeField] private EventTrigger shootButtonMinigun;
    private bool OnHold;

    protected override void Start()
    {
        base.Start();
        miniGunScript = FindFirstObjectByType<MiniGun>();
        ConnectShootingToButton();
    }
    protected override void Update()
    {
        base.Update();
        if (OnHold)
        {
            miniGunScript.ShootBullets();
        }
    }
    protected override void FindSchietKnop()
    {
        shootButtonMinigun = GameObject.Find("Schietknop").GetComponent<EventTrigger>();
    }

    protected override void OnShooting()
    {
        OnHold = true;
    }
    private void StopShooting()
    {
        OnHold = false; 
    }
    protected override void ConnectShootingToButton()
    {
            // Both entries must already exist on the button's EventTrigger; Find returns null
            // otherwise and adding the listener throws.
            EventTrigger.Entry onPress = shootButtonMinigun.triggers.Find(entry => entry.eventID == EventTriggerType.PointerDown);
            EventTrigger.Entry onRelease = shootButtonMinigun.triggers.Find(entry => entry.eventID == EventTriggerType.PointerUp);


            onPress.callback.AddListener((data) => OnShooting());
            onRelease.callback.AddListener((data) => StopShooting());   
    }
}
