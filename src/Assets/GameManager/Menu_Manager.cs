using UnityEngine.SceneManagement;
using UnityEngine;

public class Menu_Manager : MonoBehaviour
{
    /// <summary>
    /// Restores timeScale before loading, because Lose_Or_Win freezes time at 0 when the game ends.
    /// </summary>
    public void ChargerNouvelleScene()
    {
        // Charger une nouvelle scène en utilisant son nom
        Time.timeScale = 1; // Le temps arrêté par la fin de partie reprend
        SceneManager.LoadScene("Game");
    }
    public void QuitterLeJeu()
    {
        Application.Quit(); // Fermeture de l'application
    }
    


}
