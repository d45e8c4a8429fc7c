/*
 * Keeps the best score in a JSON file under persistentDataPath, loading it once at Start and
 * writing it back from ScoreSaver and ResetScore.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class DataSaving : MonoBehaviour
{
    string filePath;
    PlayerScore playerInfo;

    // Start is called before the first frame update
    void Start()
    {
        filePath = System.IO.Path.Combine(Application.persistentDataPath, "JSONFolder.txt");

        playerInfo = JsonUtility.FromJson<PlayerScore>(System.IO.File.ReadAllText(filePath));
    }

    public void ScoreSaver(int score)
    {
        PlayerScore savedScore = JsonUtility.FromJson<PlayerScore>(System.IO.File.ReadAllText(filePath));

        // The file is reread so the stored value decides: stored 500 with score 300 returns, while
        // 500 with 500 rewrites the file.
        if (savedScore.score > score)
        {
            return;
        }
        playerInfo.score = score;

        string jsonFile = JsonUtility.ToJson(playerInfo, true);
        System.IO.File.WriteAllText(filePath, jsonFile);
    }


    private void ResetScore()
    {
        playerInfo.score = 0;
        string jsonFile = JsonUtility.ToJson(playerInfo, true);
        System.IO.File.WriteAllText(filePath, jsonFile);
    }
}
