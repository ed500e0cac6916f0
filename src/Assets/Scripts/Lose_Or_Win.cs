using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Lose_Or_Win : MonoBehaviour
{
    public Text loseOrWinText; // Référence au Text UI pour afficher le mot "LOSE"
    public Button startButton; // Référence au bouton Start
    public Button quitButton; // Référence au bouton Quit
    private Life_Manager lifeManager; // Référence au script Life_Manager
    private int kmLeft;

    public Text kmLeftText;

     // Start is called before the first frame update
    void Start()
    {
        // Life_Manager has to be on the same object as this script.
        lifeManager = GetComponent<Life_Manager>(); // Récupère le script Life_Manager de l'objet actuel
        kmLeft=100;
        // Counts down one km per second, so 100 km takes 100 seconds at normal time scale.
        StartCoroutine(KmLeftIE());
        startButton.gameObject.SetActive(false);
        quitButton.gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        //Test pour vérifier que le texte associé à la vie est égal à 0, donc perdu
        if(lifeManager.lifeText.text == "0"){
            // Loss is tested before the km countdown, so reaching both in the same frame counts as
            // a loss. Setting timeScale to 0 also stops the countdown's scaled WaitForSeconds.
            Time.timeScale = 0;
            loseOrWinText.enabled = true; // Active le texte "LOSE"
            startButton.gameObject.SetActive(true);
            quitButton.gameObject.SetActive(true);
        }
        else if(kmLeft == 0){ // Si le compteur de km est à 0 alors vous avez gagné 
                Time.timeScale = 0;
                loseOrWinText.color = Color.green;
                loseOrWinText.text = "WIN"; // Texte affiché en cas de victoire
                loseOrWinText.enabled = true;
                startButton.gameObject.SetActive(true);
                quitButton.gameObject.SetActive(true);
            }
    }

    IEnumerator KmLeftIE()
    {
        while(true){
            kmLeft -= 1;
            kmLeftText.text = kmLeft.ToString();
            yield return new WaitForSeconds(1f);
        }
    
    }

}
