/*
 * Loads the scene named WormSelectie, which must be in the build settings.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class StartButton : MonoBehaviour
{
  public void PlayGame()
  {
      SceneManager.LoadScene("WormSelectie"); 
  }
}
