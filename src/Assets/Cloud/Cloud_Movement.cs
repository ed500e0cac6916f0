using UnityEngine;

public class Cloud_Movement : MonoBehaviour
{
    /// <summary>
    /// minY is the clamp floor and also the value Cloud_Delete compares against to destroy the
    /// cloud.
    /// </summary>
    public float minY;
    public float maxY;

    public float speed = 5f;

    // Update is called once per frame
    void Update()
    {
        // Déplacement vers le bas (dans l'axe Y)
        Vector3 newPosition = transform.position - new Vector3(0, speed * Time.deltaTime, 0);

        // Vérifier si la nouvelle position du nuage est dans l'écran, sinon remettez-le dans l'écran
        newPosition.y = Mathf.Clamp(newPosition.y, minY, maxY);
        transform.position = newPosition;
    }
}
