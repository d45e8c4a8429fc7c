/*
 * Shows the saved best score in a Text component, first creating the JSON save file with score 0
 * if it is absent.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Highscore : MonoBehaviour
{
    Text text;
    string filePath;

    // Start is called before the first frame update
    void Start()
    {
        filePath = System.IO.Path.Combine(Application.persistentDataPath, "JSONFolder.txt");

        if (!System.IO.File.Exists(filePath))
        {
            PlayerScore playerInfo = new PlayerScore()
            {
                score = 0
            };
            string jsonFile = JsonUtility.ToJson(playerInfo, true);
            System.IO.File.WriteAllText(filePath, jsonFile);
            // On that first run the return skips the display, so the Text keeps whatever it showed
            // before.
            return;
        }

        text = GetComponent<Text>();


        PlayerScore savedScore = JsonUtility.FromJson<PlayerScore>(System.IO.File.ReadAllText(filePath));
        text.text = savedScore.score.ToString();
    }

}
