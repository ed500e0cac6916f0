/*
 * Spawns one rocket_prefab copy per Space key press, placed at the player's position shifted by
 * position_rocket_offset.
 */
using UnityEngine;

public class Player_Shoot : MonoBehaviour
{
    public GameObject rocket_prefab;
    public Vector3 position_rocket_offset;

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space))
        {
            Instantiate(rocket_prefab, transform.position + position_rocket_offset, Quaternion.identity);
        }
    }
}
