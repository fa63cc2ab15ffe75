/*
 * Controls passage to the scene "SegundoCuarto". While a collider stays in this trigger, the
 * prompt button is shown, and if canPass is true and actualRoom is false, holding E loads that
 * scene. MiMethod reads txtDoor's text: "society" starts a DialogManager message, and "interested"
 * sets canPass, so MiMethod must run with that text before the door opens.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;

public class ChangeRoom : MonoBehaviour
{ 
    public bool canPass;
    public bool actualRoom;
    public bool ePress;
    public bool cambio;
    public Transform button;
    public TextMeshProUGUI dialogA;
    public DialogManager dialogManager;
    public TextMeshProUGUI txtDoor;

    void OnTriggerStay2D(Collider2D collider)
    {
        Debug.Log("Presiona E");
        ePress = true;
         
        if (ePress)
        {
            Debug.Log("que pedo");
            if (actualRoom == false)
            {
                Debug.Log("SIIIIIIIIIIIII");
                if (canPass == true)
                {
                    Debug.Log("NNNNNNNNNNOOOOOOOOOOOOOOOOOO");
                    // GetKey is true on every frame E is held, so the load fires on any stay frame
                    // while E is down.
                    if (Input.GetKey(KeyCode.E))
                    {
                        SceneManager.LoadScene("SegundoCuarto");
                    }
                }
            }
        } 
       
        button.gameObject.SetActive(true);
    }
    void OnTriggerExit2D(Collider2D collider)
    {
        button.gameObject.SetActive(false);

    }

    public void MiMethod()
    {
        if (txtDoor.text == "society")
        {
            if (cambio == false)
            {
                dialogManager.gameObject.SetActive(true);
                dialogManager.CheckTrigger("Tienes la primera palabra");
                // GetKeyDown is true only on the frame E goes down, so cambio is set only if
                // MiMethod runs on that exact frame.
                if (Input.GetKeyDown(KeyCode.E))
                {
                    cambio = true;
                }
            }
        }

        if(txtDoor.text == "interested")
        {
            canPass = true;
        }
    } 
}
