using UnityEngine.SceneManagement;
using UnityEngine;

public class Menu : MonoBehaviour
{
   /// <summary>
   /// Both methods load by build index: RestartGame the worm selection (1), MainMenu the main menu
   /// (0); reordering the build settings changes which scene opens.
   /// </summary>
   public void RestartGame()
   {
    SceneManager.LoadScene(1);
   }

   public void MainMenu() 
   {
    SceneManager.LoadScene(0);
   }
}
