/*
 * Runs the player worm. On start it finds the scene's UI, movement, shooting, health and camera
 * objects, wires the movement and shoot buttons to them and makes the camera follow it. Each frame
 * it adds score over time, shows it and checks for death. Touching an enemy costs 1 hp, and at 0
 * or below the score is saved and scene 2 loads.
 */
using Cinemachine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine;

public class Worm : Entity
{
    private float currentHp;
    private float timeInterval = 1;
    public int score;
    private float setTime;

    [SerializeField]
    private Text textScore;
    private Timer timer;
    private DataSaving dataSavingScript;
    private EventTrigger moveLeftButton;
    private EventTrigger moveRightButton;
    protected Button shootButton;
    private PlayerMovement playerMovementScript;
    private CinemachineVirtualCamera lookAt;
    private Shooting shootingScript;
    private WormHealth wormHealthScript;

    protected virtual void Start()
    {
        // Current health starts at the inherited hp as it stands when Start runs.
        currentHp = hp;
        timer = FindFirstObjectByType<Timer>();
        dataSavingScript = FindAnyObjectByType<DataSaving>();
        // GameObject.Find returns null for a missing name, so ScoreText, ButtonLinks, ButtonRechts
        // and Schietknop must all exist in the scene or these lines throw.
        textScore = GameObject.Find("ScoreText").GetComponent<Text>();
        playerMovementScript = FindAnyObjectByType<PlayerMovement>();
        moveLeftButton = GameObject.Find("ButtonLinks").GetComponent<EventTrigger>();
        moveRightButton = GameObject.Find("ButtonRechts").GetComponent<EventTrigger>();
        // This must run before ConnectShootingToButton, which uses shootButton.
        FindSchietKnop();
        lookAt = FindAnyObjectByType<CinemachineVirtualCamera>();
        wormHealthScript = FindObjectOfType<WormHealth>();
        shootingScript = FindFirstObjectByType<Shooting>();
        AddEventsOnButton();
        ConnectShootingToButton();
        CameraLookAt();
    }

    protected virtual void FindSchietKnop()
    {
        shootButton = GameObject.Find("Schietknop").GetComponent<Button>();
    }

    void ScoreValue()
    {
        setTime += Time.deltaTime;
        // The remainder is kept instead of zeroed. Reaching 1.03 s adds 10 and leaves 0.03, so 10
        // points accrue per full second.
        if (setTime >= timeInterval)
        {
            score += 10;
            setTime -= timeInterval;
        }
    }

    private void UpdateScore()
    {
        textScore.text = "Score: " + score.ToString();
    }

    private void GameOver()
    {
        // This check runs every frame and right after damage, so a death is handled in the same
        // frame it happens.
        if (currentHp <= 0)
        {
            dataSavingScript.ScoreSaver(score);
            SceneManager.LoadScene(2);
            timer.ResetTimer();
        }
    }
    protected override void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Enemy")
        {
            TakeDamage(1);
        }
    }

    protected override void Update()
    {
        ScoreValue();
        UpdateScore();
        GameOver();
    }

    protected virtual void AddEventsOnButton()
    {
        // Each button's EventTrigger must already hold PointerDown and PointerUp entries, because
        // Find returns null otherwise. Holding a button moves the worm, and releasing either
        // button stops it.
        EventTrigger.Entry pointerDownRechts = moveRightButton.triggers.Find(entry => entry.eventID == EventTriggerType.PointerDown);
        EventTrigger.Entry pointerDownLinks = moveLeftButton.triggers.Find(entry => entry.eventID == EventTriggerType.PointerDown);

        EventTrigger.Entry pointerUpRechts = moveRightButton.triggers.Find(entry => entry.eventID == EventTriggerType.PointerUp);
        EventTrigger.Entry pointerUpLinks = moveLeftButton.triggers.Find(entry => entry.eventID == EventTriggerType.PointerUp);

        pointerDownRechts.callback.AddListener((data) => { OnClickRight();});
        pointerDownLinks.callback.AddListener((data) => { OnClickLeft();});

        pointerUpLinks.callback.AddListener((data) => { OnNoClick();});
        pointerUpRechts.callback.AddListener((data) => { OnNoClick();});
    }

    protected virtual void ConnectShootingToButton()
    {
        shootButton.onClick.AddListener(OnShooting);
    }
    private void CameraLookAt()
    {
        lookAt.Follow = transform;
    }
    private void OnClickRight()
    {
        playerMovementScript.MoveRight();
    }

    private void OnClickLeft()
    {
        playerMovementScript.MoveLeft();
    }

    private void OnNoClick()
    {
        playerMovementScript.StopMoving();
    }
    protected virtual void OnShooting()
    {
        shootingScript.Shoot();
    }
    public void HpPlus()
    {
        if (currentHp < hp)
        {
            currentHp++;
            wormHealthScript.UpdateHearts();
        }
    }

    public float GetCurrentHp()
    {
        return currentHp;
    }

    public void TakeDamage(int damage)
    {
        // Nothing clamps health at zero, and any value at or under 0 ends the game.
        currentHp -= damage;
        wormHealthScript.UpdateHearts();
        GameOver();
    }
}
