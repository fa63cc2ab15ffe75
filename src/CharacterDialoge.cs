/*
 * Shows a prompt while any collider is inside this trigger. Each E press there writes the next of
 * seven fixed lines into lionTips, and after the seventh line it loops back to the first.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CharacterDialoge : MonoBehaviour
{
    public Text lionTips;
    public Transform button;
    public bool InTheCollition = false;


    /// <summary>
    /// Index of the line to show on the next press; it stays within 0 to 6 and starts at 0.
    /// </summary>
    int actualDialoge;

    public void EPress()
    {
        
        if(actualDialoge == 0)
        {
            Debug.Log("1");
            lionTips.text = "Primer comentario";

        }else if(actualDialoge == 1)
        {
            Debug.Log("2");
            lionTips.text = "segundo comentario";
        }
        else if (actualDialoge == 2)
        {
            Debug.Log("3");
            lionTips.text = "tercer comentario";
        }
        else if (actualDialoge == 3)
        {
            Debug.Log("4");
            lionTips.text = "cuarto comentario";
        }
        else if (actualDialoge == 4)
        {
            Debug.Log("5");
            lionTips.text = "quinto comentario";
        }
        else if (actualDialoge == 5)
        {
            Debug.Log("6");
            lionTips.text = "sexto comentario";
        }
        else if (actualDialoge ==6)
        {
            Debug.Log("7");
            lionTips.text = "septimo comentario";
            // Set to -1 so the increment below wraps it to 0: after the seventh line, the next
            // press shows the first again.
            actualDialoge = -1; 
        }
        actualDialoge++;

    }

    void OnTriggerExit2D(Collider2D collider)
    {
        button.gameObject.SetActive(false); 
        InTheCollition  = false;
        
    }
    void OnTriggerEnter2D(Collider2D collide)
    {
        
        button.gameObject.SetActive(true);
        InTheCollition = true;
        
    }

    private void Update()
    {
        
        if(InTheCollition == true)
        {
            // GetKeyDown is true only on the frame E goes down, so holding E advances one line,
            // not one per frame.
            if(Input.GetKeyDown(KeyCode.E))
            {
                EPress();
                
            }
        }
    }
}
