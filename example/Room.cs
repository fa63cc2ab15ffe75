/*
 * Builds a fixed room of objects along a line and drives it frame by frame the way the engine
 * would. The constructor resets the shared static time, keys and requested scene, creates each
 * object, adds its components and wires their public fields to one another. Run turns a command
 * line into a direct call on one component or into a number of frames. Each Frame sets the held
 * keys, sends trigger messages for colliders within reach of the player, sends Update to every
 * active object and advances the clock. Run then formats one line reporting the room.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The room as its scene would build it, with every public field wired as the inspector would, and
/// the engine's frame: keys, trigger messages between the player and each shown collider, Update.
/// The scenes are not here, so the room stays after a LoadScene.
/// </summary>
public class Room
{
    /// <summary>
    /// Every object in creation order; Frame sends Update in this order, so the player's components
    /// update before the prompt's and the panel's.
    /// </summary>
    readonly List<GameObject> objects = new List<GameObject>();
    readonly List<Collider2D> colliders = new List<Collider2D>();
    /// <summary>
    /// Colliders the player was inside in the previous frame, which is what tells an enter from a
    /// stay.
    /// </summary>
    readonly HashSet<Collider2D> inside = new HashSet<Collider2D>();
    readonly Collider2D playerCollider;
    public readonly GameObject player, prompt, panel, door;
    public readonly ItemDaialog items;
    public readonly DialogManager dialog;
    public readonly Text lionTips;
    public readonly ChangeRoom doorway;
    readonly SceneChanger menu;

    /// <summary>
    /// Time, Input and the requested scene are static and outlive a Room, so each new Room clears
    /// them first; a changed Time.deltaTime is undone by the next Room.
    /// </summary>
    public Room()
    {
        Time.time = 0f;
        Time.deltaTime = 1f / 60f;
        Input.SetKeys();
        SceneManager.requestedScene = null;

        player = Add("Player", 0f, 0f);
        player.AddComponent<PlayerMovement>();
        items = player.AddComponent<ItemDaialog>();
        playerCollider = player.AddComponent<Collider2D>();

        prompt = Add("E", 0f, 0f);
        prompt.AddComponent<Butoom>().player = player.transform;
        prompt.SetActive(false);

        panel = Add("DialogPanel", 0f, 0f);
        dialog = panel.AddComponent<DialogManager>();
        // The panel's one text is also handed to the doorway and the item component below, so all
        // three write to the same text.
        dialog.dialogA = panel.AddComponent<TextMeshProUGUI>();
        dialog.delay = 0.05f;
        panel.SetActive(false);

        // The lion, vase, book, bottle and doorway sit at least one unit apart, so with a reach
        // under 0.5 units the player is never inside two at once.
        GameObject lion = Add("Lion", -1f, 0f);
        CharacterDialoge tips = lion.AddComponent<CharacterDialoge>();
        lionTips = tips.lionTips = lion.AddComponent<Text>();
        tips.button = prompt.transform;
        AddCollider(lion);

        GameObject vase = Add("Vase", 1f, 0f, "florero");
        AddCollider(vase);
        AddCollider(Add("Book", 2f, 0f, "Libro"));
        AddCollider(Add("Bottle", 3f, 0f, "botella"));

        // The door has no collider of its own; only whether it is shown is reported.
        door = Add("Door", 0f, 1f);
        GameObject doorwayObject = Add("Doorway", 0f, 1f);
        doorway = doorwayObject.AddComponent<ChangeRoom>();
        doorway.button = prompt.transform;
        doorway.dialogA = dialog.dialogA;
        doorway.dialogManager = dialog;
        doorway.txtDoor = Add("DoorPassword", 0f, 0f).AddComponent<TextMeshProUGUI>();
        AddCollider(doorwayObject);

        items.button = prompt.transform;
        items.dialogManager = dialog;
        items.dialogA = dialog.dialogA;
        items.Florero = vase.transform;
        items.Door = door.transform;
        items.advance = 0;

        menu = Add("MenuButton", 0f, 0f).AddComponent<SceneChanger>();
    }

    GameObject Add(string name, float x, float y, string tag = "Untagged")
    {
        GameObject gameObject = new GameObject(name, tag);
        gameObject.transform.position = new Vector3(x, y, 0f);
        objects.Add(gameObject);
        return gameObject;
    }

    void AddCollider(GameObject gameObject)
    {
        colliders.Add(gameObject.AddComponent<Collider2D>());
    }

    void Frame(KeyCode[] keys)
    {
        Input.SetKeys(keys);
        // The player is inside a shown collider while closer than 0.5 units to it. Exits go first, so that
        // stepping from one object onto the next in one frame leaves the next one's tag.
        Vector3 at = player.transform.position;
        // Compares squared distance with 0.25: the player at (0.6, 0) is 0.16 from the vase at (1,
        // 0) and within, at (0.4, 0) it is 0.36 and not.
        List<Collider2D> within = colliders.FindAll(collider => collider.gameObject.activeSelf
            && Math.Pow(collider.transform.position.x - at.x, 2)
            + Math.Pow(collider.transform.position.y - at.y, 2) < 0.25);
        // ToList copies the difference so that removing from inside does not change the set while
        // it is enumerated.
        foreach (Collider2D collider in inside.Except(within).ToList())
        {
            inside.Remove(collider);
            Trigger("OnTriggerExit2D", collider);
        }
        foreach (Collider2D collider in within)
        {
            // HashSet.Add is true only when the collider was not already inside, so the first
            // frame within is an enter and each later one a stay.
            Trigger(inside.Add(collider) ? "OnTriggerEnter2D" : "OnTriggerStay2D", collider);
        }
        // Update runs after the triggers, so a component sees this frame's enter before its own
        // Update.
        foreach (GameObject gameObject in objects)
        {
            if (gameObject.activeSelf)
            {
                gameObject.SendMessage("Update");
            }
        }
        Time.time += Time.deltaTime;
    }

    void Trigger(string message, Collider2D collider)
    {
        player.SendMessage(message, collider);
        // Each side gets the other's collider: the player's components receive the object's, the
        // object's components receive the player's.
        collider.gameObject.SendMessage(message, playerCollider);
    }

    /// <summary>Runs one command line and returns the line that reports the room, or the word it skipped.</summary>
    public string Run(string line)
    {
        // An empty line gives no words and falls through to one frame with no keys.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Needs exactly two words: "type a b" is not matched here and ends below as the unknown
        // word "type".
        if (words.Length == 2 && words[0] == "type")
        {
            doorway.txtDoor.text = words[1];
            // Runs no frame, so the word is checked wherever the player stands.
            doorway.MiMethod();
        }
        else if (words.Length == 2 && words[0] == "scene")
        {
            menu.ChangeSceneTo(words[1]);
        }
        else if (line.Trim() == "close")
        {
            dialog.DeactivatePanel();
        }
        else
        {
            List<KeyCode> keys = new List<KeyCode>();
            int frames = 1;
            // A number sets the frame count, a later one replacing an earlier; key names are case
            // sensitive, so "e" is unknown.
            foreach (string word in words)
            {
                if (int.TryParse(word, out int number))
                {
                    frames = number;
                }
                else if (Enum.TryParse(word, out KeyCode key) && Enum.IsDefined(key))
                {
                    keys.Add(key);
                }
                else
                {
                    // Returns before any frame runs, so keys named before the unknown word have no
                    // effect.
                    return "unknown word: " + word;
                }
            }
            // The keys stay held in every frame, but GetKeyDown is true only in the first; zero or
            // a negative count runs no frame.
            for (int i = 0; i < frames; i++)
            {
                Frame(keys.ToArray());
            }
            // Releasing all keys makes the next command's keys go down afresh, so two "E" lines
            // are two presses.
            Input.SetKeys();
        }
        // The invariant culture keeps a dot as decimal point; escaped newlines keep the report on
        // one line, and a null text or scene prints as nothing.
        return string.Format(CultureInfo.InvariantCulture,
            "player ({0:0.00}, {1:0.00}) | prompt {2} | lion: {3} | panel: {4} | advance {5} | door {6} | scene: {7}",
            player.transform.position.x, player.transform.position.y,
            prompt.activeSelf ? string.Format(CultureInfo.InvariantCulture, "shown at ({0:0.00}, {1:0.00})",
                prompt.transform.position.x, prompt.transform.position.y) : "hidden",
            lionTips.text, panel.activeSelf ? dialog.dialogA.text?.Replace("\n", "\\n") : "hidden", items.advance,
            door.activeSelf ? "stands" : "gone", SceneManager.requestedScene);
    }
}
