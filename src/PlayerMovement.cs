/*
 * Moves this object with the arrow keys at 1.8 units per second, along one axis at a time.
 */
using UnityEngine;

public class PlayerMovement : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        //Cambiamos la posición
        if (Input.GetKey(KeyCode.DownArrow))
        {
            // Scaling by Time.deltaTime keeps the speed independent of frame rate: at 60 frames
            // per second each frame moves 0.03 units. The else-if chain gives Down priority over
            // Up, Left and Right.
            transform.position = new Vector3(transform.position.x, transform.position.y - 1.8f * Time.deltaTime, transform.position.z);
        }
        else if (Input.GetKey(KeyCode.UpArrow))
        {
            transform.position = new Vector3(transform.position.x, transform.position.y + 1.8f * Time.deltaTime, transform.position.z);
        }
        else if (Input.GetKey(KeyCode.LeftArrow))
        {
            transform.position = new Vector3(transform.position.x - 1.8f * Time.deltaTime, transform.position.y, transform.position.z);
        }
        else if (Input.GetKey(KeyCode.RightArrow))
        {
            transform.position = new Vector3(transform.position.x + 1.8f * Time.deltaTime, transform.position.y, transform.position.z);
        }
    }
}
