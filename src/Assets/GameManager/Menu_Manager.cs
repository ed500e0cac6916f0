using UnityEngine.SceneManagement;
using UnityEngine;

public class Menu_Manager : MonoBehaviour
{
    public void ChargerNouvelleScene()
    {
        // Charger une nouvelle scène en utilisant son nom
        SceneManager.LoadScene("Game");
    }
    public void QuitterLeJeu()
    {
        Application.Quit(); // Fermeture de l'application
    }
    


}
