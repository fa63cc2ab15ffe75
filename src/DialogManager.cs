/*
 * Types a message into dialogA one character at a time. CheckTrigger stores the text and resets
 * progress, then Update appends one character each time delay seconds pass, until the text is
 * complete.
 */
using UnityEngine;
using TMPro;

public class DialogManager : MonoBehaviour
{
   
    public TextMeshProUGUI dialogA;
    string eDialog;
    string cDialog;

    public float delay;
    public float triggerTime;
    int dialogIndex;
    bool trigger;


    
    void Update()
    {
        if(trigger == true)
        {
            
            // Holding F shows the full text at once and stops the typing.
            if(Input.GetKey(KeyCode.F))
            {
                dialogA.text = cDialog;
                trigger = false;

            }
            else
            {
                if(triggerTime < Time.time)
                {
                    if (dialogIndex < cDialog.Length)
                    {
                        eDialog += cDialog[dialogIndex];
                        dialogIndex += 1;
                        dialogA.text = eDialog;
                    }
                    else
                    {
                        trigger = false;
                    }
                    // Schedules the next character; for example, delay 0.05 types a 20-character
                    // text in about one second.
                    triggerTime = Time.time + delay;
                    
                }
                
            }
        }
    }
   public void CheckTrigger(string text)
    {
        cDialog = text;
        eDialog = "";
        dialogIndex = 0;
        trigger = true;
    }

    public void DeactivatePanel()
    {
        this.gameObject.SetActive(false);
    }
}
