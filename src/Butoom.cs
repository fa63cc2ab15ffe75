using UnityEngine;

public class Butoom : MonoBehaviour
{
    public Transform player;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Follows the player every frame, 0.25 units below it, with z pinned to 0.
        transform.position = new Vector3(player.position.x, player.position.y - 0.25f, 0f);
    }
}
