using UnityEngine;

public class Player_Movement : MonoBehaviour
{
    public float minX; // Ajoutez cette variable pour spécifier la limite minimale de l'axe X
    public float maxX; // Ajoutez cette variable pour spécifier la limite maximale de l'axe X

    public float speed = 5f;

    // Update is called once per frame
    void Update()
    {
        // GetAxis gives a smoothed value in -1..1, so at speed 5 the player moves at most 5 units
        // per second.
        float deplacementHorizontal = Input.GetAxis("Horizontal");

        // Calcul du mouvement horizontal en prenant en compte la vitesse et le temps écoulé depuis la dernière frame
        Vector3 newPosition = transform.position + new Vector3(deplacementHorizontal * speed * Time.deltaTime, 0, 0);

        // Limiter le mouvement à l'intérieur des bornes de l'écran (axe X)
        newPosition.x = Mathf.Clamp(newPosition.x, minX, maxX);

        // Mettre à jour la position du joueur
        transform.position = newPosition;
    }
}
