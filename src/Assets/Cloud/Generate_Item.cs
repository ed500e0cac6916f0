using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Generate_Item : MonoBehaviour
{
    public GameObject Item;
    public float valeurMinimale;
    public float valeurMaximale;
    /// <summary>
    /// Whole seconds between spawns; zero yields a single frame, so an item spawns every frame.
    /// </summary>
    public int nbSecBeforeSpawn;
    public Vector3 positionReference = new Vector3(0, 4.34f, 0);

    // Start is called before the first frame update
    void Start()
    {
        // Appel de la coroutine WaitSpawn
        StartCoroutine(WaitSpawn());
    }

    /// <summary>
    /// Runs for the object's lifetime. X is a random offset added to positionReference; e.g. range
    /// -2..2 with the default reference gives x in -2..2 at y 4.34.
    /// </summary>
    IEnumerator WaitSpawn()
    {
        // Boucle infinie pour spawn un nuage toutes les X secondes
        while (true)
        {
            // Position aléatoire entre la valeur minimale et maximale en prenant compte de la position de reference 
            Vector3 position = new Vector3(Random.Range(valeurMinimale,valeurMaximale),0,0) + positionReference;

            // Instanciation du prefab à la position spécifiée
            Instantiate(Item, position, Quaternion.identity);

            // Attendez le nombre de secondondes avant de spawner le prochain nuage
            yield return new WaitForSeconds(nbSecBeforeSpawn);
        }
    }
}
