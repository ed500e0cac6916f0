using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Keeps the score and mirrors it into scoreText, which keeps its scene value until the first
/// increase.
/// </summary>
public class Score_Manager : MonoBehaviour
{
    private int score;
    public Text scoreText;


    // Start is called before the first frame update
    void Start()
    {
        score = 0; // Initialise le score à 0
    }

    // Méthode pour incrémenter le score
    public void IncreaseScore(int point)
    {
        score += 1; // Incrémentez le score ici, vous pouvez ajuster la valeur d'incrémentation selon votre jeu
        scoreText.text = score.ToString(); // Met à jour le texte avec la nouvelle valeur du score
    }

 
}
