using UnityEngine;

public class Cloud_Delete : MonoBehaviour
{
    private GameObject gameManager; // Variable pour stocker le GameManager

    private Cloud_Movement cloud;
    // Start is called before the first frame update
    void Start()
    {
        cloud = GetComponent<Cloud_Movement>();

        // Recherche du GameManager par son tag
        gameManager = GameObject.FindWithTag("GameManager");
    }

    // Update is called once per frame
    void Update()
    {
        // Cloud_Movement clamps y to minY, so the cloud stops exactly there and this exact float
        // comparison can succeed.
        if(transform.position.y == cloud.minY)
        {
            Destroy(gameObject);
        }
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        // A missile hit scores a point; touching the player only removes the cloud.
        if(collision.gameObject.CompareTag("Missile"))
        {
            //Destruction du nuage 
            Destroy(gameObject);
            //Augmenter le score
            gameManager.GetComponent<Score_Manager>().IncreaseScore(1);
        }
        else
        if(collision.gameObject.CompareTag("Player"))
        {
            Destroy(gameObject);
        }
    }
}
