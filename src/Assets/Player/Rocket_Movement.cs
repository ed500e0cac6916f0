using UnityEngine;

public class Rocket_Movement : MonoBehaviour
{
    public float minY; // Ajoutez cette variable pour spécifier la limite minimale de l'axe Y
    public float maxY; // Ajoutez cette variable pour spécifier la limite maximale de l'axe Y

    public float speed = 5f;

    // Update is called once per frame
    void Update()
    {
        // Déplacement vers le haut (dans l'axe Y)
        Vector3 newPosition = transform.position + new Vector3(0, speed * Time.deltaTime, 0);
        
        // Vérifier si la nouvelle position du missile est dans l'écran, sinon remettez-le dans l'écran
        newPosition.y = Mathf.Clamp(newPosition.y, minY, maxY);
        // Clamping halts the rocket exactly at maxY for Rocket_Delete's equality test; a spawn
        // below minY is snapped up to it.
        transform.position = newPosition;
    }
}
