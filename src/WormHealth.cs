using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class WormHealth : MonoBehaviour
{
    [SerializeField]
    private Worm defaultWorm;                 // Referentie naar de Worm-class aangezien er 4 verschillende karekters zijn

    // Variabelen voor de hart-iconen
    [SerializeField]
    private GameObject heartPrefab;           // Prefab van het hart (optioneel: kan worden vervangen door een sprite)
    [SerializeField]
    private Transform heartContainer;         // Container voor de hart-iconen
    private List<GameObject> hearts = new List<GameObject>();

    private void Start()
    {
        try
        {  
            defaultWorm = FindFirstObjectByType<Worm>();
        }
        catch
        {
            Debug.Log("Geen Wrom gevonden!");
        }
    }

    void Update()
    {
        // Rebuilt every frame, so the hearts match currentHp even without an explicit call.
        UpdateHearts();
    }

    public void UpdateHearts()
    {
        // Verwijder huidige hart-iconen
        foreach (GameObject heart in hearts)
        {
            // Destroy is deferred, so old hearts stay in the container until frame end while new
            // ones are added.
            Destroy(heart);
        }
        hearts.Clear();

        // Voeg nieuwe hart-iconen toe op basis van de huidige health
        for (int i = 0; i < defaultWorm.GetCurrentHp(); i++)
        {
            // One heart per started point: 2.5 hp shows 3 hearts, 0 or less shows none.
            GameObject newHeart = Instantiate(heartPrefab, heartContainer);
            hearts.Add(newHeart);
        }
    }
}
