/*
 * Drives an item sequence with the advance counter. Entering a trigger shows the prompt button and
 * stores the other collider's tag, and pressing E while inside runs ItemDialog. ItemDialog picks a
 * branch by that tag ("florero", "Libro" or "botella") and by advance, then shows a message
 * through DialogManager. It may also raise advance, load the scene "Puzzle", reveal Florero or
 * hide Door. For example, florero, Libro, florero, botella, Libro takes advance from 0 to 5. Using
 * an item again at the value it just produced loads "Puzzle" and leaves advance as it was.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;

   public class ItemDaialog : MonoBehaviour
   {
       public Transform button;
       public TextMeshProUGUI dialogA;
       public bool InTheCollition = false;
       /// <summary>
       /// Progress counter shared by all three item branches; its value picks each branch, and it
       /// starts at whatever the inspector sets.
       /// </summary>
       public int advance;
       public string tagInTheCollition;
       public Transform Florero;
       public bool change;
   public Transform Door;
       public DialogManager dialogManager;

       //Detectar si se puede o no interactuar ()
   void OnTriggerExit2D(Collider2D collider)

   
   {
           //Todas las players de cada escaena se desactiva el botón 
           button.gameObject.SetActive(false);
       // Any collider leaving clears the stored tag and the inside flag, so E does nothing until
       // another collider enters.
       tagInTheCollition = "";
       InTheCollition = false;

   }
   void OnTriggerEnter2D(Collider2D collide)
   {
        button.gameObject.SetActive(true);

        // Stores the tag of the collider that entered; ItemDialog compares it against the item
        // tags.
        tagInTheCollition = collide.tag;
        Debug.Log(tagInTheCollition);
        InTheCollition = true;

   }
   

       public void ItemDialog()

   {
      
       // Tag comparisons are exact and case-sensitive: "Libro" is capitalised, while "florero" and
       // "botella" are not.
       if (tagInTheCollition == "florero")
       {
           Debug.Log("Florero");
           
             // Handles advance 2 or more. At 2 the counter rises to 3. At 3 it drops to 2 for the
             // "Puzzle" load, and the later increment restores 3, so it stays put. From 4 on it
             // simply rises by one.
             if (advance >= 2)
             {
              

              
               dialogManager.gameObject.SetActive(true);
               dialogManager.CheckTrigger("My dream was so confusing, I attempted to reach for her hand, but the silk of her clothes slipped at my fingertips and once again I couldn’t reach… who?\nThe room smells funny, like something at the verge of spoiling, and sweet, the stench kind of feel’s that it’s coming from my clothes? No, from my breath. \nAs Irecover, my limbs ache, but I can stand.My vision is cloudy, it doesn’t take me long to realize i have a mask attached to my face, but it feels like a relief.Something tells me I shouldn't take it off. TRY TO FIND THE SECRET MESSAGE");
               Debug.Log("FLORERO");
                if (advance == 3)
                {
                    advance-=1;
                    SceneManager.LoadScene("Puzzle");
                }
                // LoadScene completes on a later frame, so this increment still runs after the
                // load call.
                advance +=1;
               return;

           }else if (advance >= 0)

           {
               // Reached at advance 0 or 1: 0 becomes 1, while 1 loads "Puzzle" and stays 1.
               dialogManager.gameObject.SetActive(true);
               dialogManager.CheckTrigger(" My dream was so confusing, I attempted to reach for her hand, but the silk of her clothes slipped at my fingertips and once again I couldn’t reach… who?\nThe room smells funny, like something at the verge of spoiling, and sweet, the stench kind of feel’s that it’s coming from my clothes? No, from my breath. \nAs Irecover, my limbs ache, but I can stand.My vision is cloudy, it doesn’t take me long to realize i have a mask attached to my face, but it feels like a relief.Something tells me I shouldn't take it off.TRY TO FIND THE SECRET MESSAGE ");
                if (advance == 1)
                {
                    advance -= 1;
                    SceneManager.LoadScene("Puzzle");
                }
                advance +=1;
               Debug.Log("FLORERO");
               return;
           }

       } else if (tagInTheCollition == "Libro")
       {
           Debug.Log("Libro");
        
           // Handles advance 4 or more: 4 becomes 5, 5 loads "Puzzle" and stays 5, and higher
           // values rise by one. Each of these cases hides Door.
           if( advance >= 4)
           {
               dialogManager.gameObject.SetActive(true);
               dialogManager.CheckTrigger("My dream was so confusing, I attempted to reach for her hand, but the silk of her clothes slipped at my fingertips and once again I couldn’t reach… who?\nThe room smells funny, like something at the verge of spoiling, and sweet, the stench kind of feel’s that it’s coming from my clothes? No, from my breath. \nAs Irecover, my limbs ache, but I can stand.My vision is cloudy, it doesn’t take me long to realize i have a mask attached to my face, but it feels like a relief.Something tells me I shouldn't take it off.TRY TO FIND THE SECRET MESSAGE");
                if (advance == 5)
                {
                    advance-=1;
                    SceneManager.LoadScene("Puzzle");
                }
                advance +=1;
                Door.gameObject.SetActive(false);
               Debug.Log("LIBRO");
               return;
           }

           else if (advance >= 1)
           {
            // Reached at advance 1 to 3: 1 becomes 2, 2 loads "Puzzle" and stays 2, and 3 becomes
            // 4. Florero is shown in all three cases.
            dialogManager.gameObject.SetActive(true);
            dialogManager.CheckTrigger("My dream was so confusing, I attempted to reach for her hand, but the silk of her clothes slipped at my fingertips and once again I couldn’t reach… who?\nThe room smells funny, like something at the verge of spoiling, and sweet, the stench kind of feel’s that it’s coming from my clothes? No, from my breath. \nAs Irecover, my limbs ache, but I can stand.My vision is cloudy, it doesn’t take me long to realize i have a mask attached to my face, but it feels like a relief.Something tells me I shouldn't take it off.TRY TO FIND THE SECRET MESSAGE");
                if (advance == 2)
                {
                    advance-=1;
                    SceneManager.LoadScene("Puzzle");
                }
                advance +=1;
                Florero.gameObject.SetActive(true);
               Debug.Log("LIBRO");
               return;
           }
           else
           {
               // Below 1, the message still appears, but advance and the objects are left
               // unchanged.
               dialogManager.gameObject.SetActive(true);
               dialogManager.CheckTrigger("My dream was so confusing, I attempted to reach for her hand, but the silk of her clothes slipped at my fingertips and once again I couldn’t reach… who?\nThe room smells funny, like something at the verge of spoiling, and sweet, the stench kind of feel’s that it’s coming from my clothes? No, from my breath. \nAs Irecover, my limbs ache, but I can stand.My vision is cloudy, it doesn’t take me long to realize i have a mask attached to my face, but it feels like a relief.Something tells me I shouldn't take it off.TRY TO FIND THE SECRET MESSAGE");
               return;
           }

           }
       else if (tagInTheCollition == "botella")
       {
               Debug.Log(advance);
           // Handles advance 3 or more: 3 becomes 4, 4 loads "Puzzle" and stays 4, and higher
           // values rise by one.
           if ( advance >= 3)
           {
            dialogManager.gameObject.SetActive(true);
            dialogManager.CheckTrigger("My dream was so confusing, I attempted to reach for her hand, but the silk of her clothes slipped at my fingertips and once again I couldn’t reach… who?\nThe room smells funny, like something at the verge of spoiling, and sweet, the stench kind of feel’s that it’s coming from my clothes? No, from my breath. \nAs Irecover, my limbs ache, but I can stand.My vision is cloudy, it doesn’t take me long to realize i have a mask attached to my face, but it feels like a relief.Something tells me I shouldn't take it off.TRY TO FIND THE SECRET MESSAGE");
                if (advance == 4)
                {
                    advance-=1;
                    SceneManager.LoadScene("Puzzle");
                }
                advance +=1;
                Debug.Log("BOTELLA");
               return;
           }
           else
           {
            // Below 3, only the message is shown; advance is unchanged.
            dialogManager.gameObject.SetActive(true);
            dialogManager.CheckTrigger("My dream was so confusing, I attempted to reach for her hand, but the silk of her clothes slipped at my fingertips and once again I couldn’t reach… who?\nThe room smells funny, like something at the verge of spoiling, and sweet, the stench kind of feel’s that it’s coming from my clothes? No, from my breath. \nAs Irecover, my limbs ache, but I can stand.My vision is cloudy, it doesn’t take me long to realize i have a mask attached to my face, but it feels like a relief.Something tells me I shouldn't take it off.TRY TO FIND THE SECRET MESSAGE");
           }
       }
   }

   private void Update()
   {
       // Polled every frame; GetKeyDown makes each E press run ItemDialog once while inside the
       // trigger.
       if (InTheCollition)
       {
           Debug.Log("Entré al OnTriggerStay");
           if(Input.GetKeyDown(KeyCode.E))
           {
               Debug.Log("Le puché el botón E");
               ItemDialog();
           }
       }
   }

}
