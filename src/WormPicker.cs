/*
 * Survives scene loads so that it can carry the chosen worm index from the selection screen into
 * the Game scene, where WormInstantiate reads it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class WormPicker : MonoBehaviour
{
    [SerializeField]
    private int wormIndex;

    private void Start()
    {
        DontDestroyOnLoad(this);
    }

    public void InstantiateDefaultWorm()
    {
        // The index is set before loading, so it is already in place when the next scene's Start
        // reads it.
        wormIndex = 1;
        SceneManager.LoadScene("Game");
    }
    public void InstantiateChineseWorm()
    {
        wormIndex = 2;
        SceneManager.LoadScene("Game");
    }
    public void InstantiateSilverWorm()
    {
        wormIndex = 3;
        SceneManager.LoadScene("Game"); 
    }
    public void InstantiateGoldenWorm()
    {
        wormIndex = 4;
        SceneManager.LoadScene("Game");   
    }

    public int GetWormIndex()
    {
        return wormIndex;
    }
}
