using UnityEngine;
using UnityEngine.UI;

public class Life_Manager : MonoBehaviour
{
    public Text lifeText;
    private int lifeLeft;

    // Start is called before the first frame update
    void Start()
    {
        lifeLeft = 3; // Initialise la vie à 3
    }

    // Méthode pour diminuer la vie
    public void DecreaseLife()
    {
        // Lose_Or_Win reads lifeText rather than lifeLeft, so the text has to be updated on every
        // hit.
        lifeLeft -= 1;
        lifeText.text = lifeLeft.ToString(); // Met à jour le texte avec la nouvelle valeur de vie
    }
}
