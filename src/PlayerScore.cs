/// <summary>
/// The saved best score, as read and written with JsonUtility.
/// </summary>
[System.Serializable]
public class PlayerScore
{
    public int score;
}
