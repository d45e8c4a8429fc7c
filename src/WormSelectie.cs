/*
 * Every frame, reads the saved score from a JSON file in persistent data and activates each worm
 * once the score reaches that worm's threshold.
 */
using System.IO;
using UnityEngine;

public class WormSelectie : MonoBehaviour
{
    private int buttonActiveGreen = 8000;
    private int buttonActiveOrange = 2000;
    private int buttonActiveBlue = 4000;
    public int playerScore;

    public GameObject greenWorm;
    public GameObject orangeWorm;
    public GameObject blueWorm;
    void Start()
    {
        greenWorm.SetActive(false);
        orangeWorm.SetActive(false);
        blueWorm.SetActive(false);
    }

    void GetDataScore()
    {
        string path = Path.Combine(Application.persistentDataPath, "JSONFolder.txt");
        // This throws if the file is missing, and because it runs every Update, it throws every
        // frame.
        string json = File.ReadAllText(path);

        PlayerScore data = JsonUtility.FromJson<PlayerScore>(json);
        playerScore = data.score; // Getter voor score
    }
    void Update()
    {
        GetDataScore();
        // For example, a score of 5000 activates orange (2000) and blue (4000) but not green
        // (8000). Nothing here deactivates them again.
        if (playerScore >= buttonActiveGreen) 
        {
            greenWorm.SetActive(true);
        }
        if (playerScore >= buttonActiveOrange) 
        {
            orangeWorm.SetActive(true);
        }
        if (playerScore >= buttonActiveBlue) 
        {
            blueWorm.SetActive(true);
        }
    }

    public void AddScore(int score)
    {
        // The next Update overwrites playerScore with the value from the file.
        playerScore += score;
    }
}
