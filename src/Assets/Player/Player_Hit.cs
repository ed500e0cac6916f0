/*
 * On contact with an Enemy-tagged object, removes one life through the GameManager's Life_Manager,
 * then holds a three-second hit state with the collider turned off.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Player_Hit : MonoBehaviour
{
    public Animator animator;
    
    private GameObject gameManager; // Variable pour stocker le GameManager
    private BoxCollider2D boxCollider2D;



    // Start is called before the first frame update
    void Start()
    {
         // Recherche du GameManager par son tag
        gameManager = GameObject.FindWithTag("GameManager");
        boxCollider2D = GetComponent<BoxCollider2D>();
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        // Checking IsPlayerHit stops a contact during the hit window from starting a second
        // coroutine.
        if (collision.gameObject.tag == "Enemy" && !animator.GetBool("IsPlayerHit"))
        {
            StartCoroutine(PlayerIsHit());
        } 
    }
    IEnumerator PlayerIsHit()
    {
        gameManager.GetComponent<Life_Manager>().DecreaseLife();
        // Collisions stay off until the three-second wait ends and the animator flag clears.
        boxCollider2D.enabled = false;
        animator.SetBool("IsPlayerHit", true);
         yield return new WaitForSeconds(3);
        animator.SetBool("IsPlayerHit", false);
        boxCollider2D.enabled = true;
    }
}
