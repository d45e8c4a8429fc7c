using TMPro;
using UnityEngine;

public class DataLoading : MonoBehaviour
{
    private string intText;

    // Start is called before the first frame update
    void Start()
    {
        // Reads the same file the score saver and high score display use; a missing file throws
        // here.
        string filePath = System.IO.Path.Combine(Application.persistentDataPath, "JSONFolder.txt");

        PlayerScore playerInfo = JsonUtility.FromJson<PlayerScore>(System.IO.File.ReadAllText(filePath));
    }
}
