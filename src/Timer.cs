/*
 * Counts elapsed time up every frame and shows it as minutes and seconds.
 */
using UnityEngine.UI;
using UnityEngine;

public class Timer : MonoBehaviour
{
    public float timerValue;
    public Text TimerText;

    void Update()
    {
        timerValue += Time.deltaTime;
        DisplayTime(timerValue);
    }

    void DisplayTime(float timeDisplay)
    {
        if (timeDisplay < 0)
        {
            timeDisplay = 0;
        }
        // For example, 125.7 seconds gives 2 and 5, shown as "02:05". Negative values show as
        // 00:00.
        float minutes = Mathf.FloorToInt(timeDisplay / 60);
        float seconds = Mathf.FloorToInt(timeDisplay % 60);
        TimerText.text = string.Format("{0:00}:{1:00}",minutes,seconds);
    }

    public void ResetTimer() 
    {
        timerValue = 0;
        DisplayTime(timerValue);
    }
}
