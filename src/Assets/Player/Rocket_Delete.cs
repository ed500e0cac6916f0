using UnityEngine;

public class Rocket_Delete : MonoBehaviour
{
    private Rocket_Movement rocket;
    // Start is called before the first frame update
    void Start()
    {
        rocket = GetComponent<Rocket_Movement>();
    }

    // Update is called once per frame
    void Update()
    {
        // Rocket_Movement clamps y to maxY, so the rocket lands exactly on it and the equality
        // check fires.
        if(transform.position.y == rocket.maxY)
        {
            Destroy(gameObject);
        }
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if(collision.gameObject.tag == "Enemy"){
            Destroy(gameObject);
        }
        
    }
}
