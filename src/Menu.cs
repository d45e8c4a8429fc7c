using UnityEngine.SceneManagement;
using UnityEngine;

public class Menu : MonoBehaviour
{
   /// <summary>
   /// Both methods load by build index, so reordering the build settings changes which scene opens.
   /// </summary>
   public void RestartGame()
   {
    SceneManager.LoadScene(1);
   }

   public void MainMenu() 
   {
    SceneManager.LoadScene(1);
   }
}
