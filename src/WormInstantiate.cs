/*
 * Spawns the worm prefab matching the index chosen on the selection screen and sets its stats
 * through EntityBasic. It then destroys the picker that was carried over.
 */
using UnityEngine;

public class WormInstantiate : MonoBehaviour
{
    private WormPicker wormPickerScript;
    [SerializeField]
    private Worm defaultWormPrefab, chineseWormPrefab, silverWormPrefab, goldenWormPrefab;
    [SerializeField] 
    private GameObject spawnPoint;

    void Start()
    {
        // Expects the WormPicker kept alive across the load from the selection scene.
        wormPickerScript = FindFirstObjectByType<WormPicker>();
        SpawnWorm();
    }

    void SpawnWorm()
    {
        // Indices 1 to 4 map to the default, chinese, silver and golden prefabs. Any other value
        // spawns nothing, but the picker is still destroyed.
        switch (wormPickerScript.GetWormIndex())
        {
            case 1:
                InstantiateDefaultWorm();
                break;
            case 2:
                InstantiateChineseWorm();
                break;
            case 3:
                InstantiateSilverWorm();
                break;
            case 4:
                InstantiateGoldenWorm();
                break;
        }

        Destroy(wormPickerScript.gameObject);
    }

    public void InstantiateDefaultWorm()
    {
        // The spawn point's x and y are used with z forced to 0. Each variant passes its own three
        // values to EntityBasic.
        Instantiate(defaultWormPrefab, new Vector3(spawnPoint.transform.position.x, spawnPoint.transform.position.y, 0), spawnPoint.transform.rotation)
            .EntityBasic(3, 5, 1);
    }
    public void InstantiateChineseWorm()
    {        
        Instantiate(chineseWormPrefab, new Vector3(spawnPoint.transform.position.x, spawnPoint.transform.position.y, 0), spawnPoint.transform.rotation)
            .EntityBasic(5, 8, 3);
    }
    public void InstantiateSilverWorm()
    {    
        Instantiate(silverWormPrefab, new Vector3(spawnPoint.transform.position.x, spawnPoint.transform.position.y, 0), spawnPoint.transform.rotation)
            .EntityBasic(7, 15, 8);
    }
    public void InstantiateGoldenWorm()
    {
        Instantiate(goldenWormPrefab, new Vector3(spawnPoint.transform.position.x, spawnPoint.transform.position.y, 0), spawnPoint.transform.rotation)
            .EntityBasic(10, 10, 5);
    }
}
