// The start: does the engine's part for the scripts in src/. It builds the scene in code, runs the
// frame loop and passes typed commands on as the player's input; `show` prints the screen as text.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// Also printed for an unknown command, or when drag or wait lacks a number.
const string commands = "commands: tap | drag DX | click NAME | wait SECONDS | show | quit";

FishingScene.Build("playerprefs.txt");
StandIn.Frame();
Console.WriteLine(commands);
string line;
// The loop stops at the end of input, or once Application.Quit has set StandIn.Ended.
while (!StandIn.Ended && (line = Console.ReadLine()) != null)
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    float number = 0;
    // The invariant culture makes "0.5" parse the same on any system locale. A word that fails to
    // parse leaves hasNumber false, and the default case prints help.
    bool hasNumber = words.Length > 1 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out number);
    switch (words.FirstOrDefault())
    {
        case "tap":
            // Tap and Drag only set input for the next frame; that one frame reads it, and Frame
            // then clears it.
            StandIn.Tap();
            StandIn.Frame();
            break;
        case "drag" when hasNumber:
            StandIn.Drag(number);
            StandIn.Frame();
            break;
        case "click" when words.Length > 1:
            Click(words[1]);
            break;
        case "wait" when hasNumber:
            // Runs round(seconds / 0.02) frames; for example, "wait 1.5" runs 75 frames and stops
            // early if the game quits.
            StandIn.Run(number);
            break;
        case "show":
            Show();
            break;
        case "quit":
            Application.Quit();
            break;
        default:
            Console.WriteLine(commands);
            break;
    }
}
// Quitting here when input runs out means the quit handling, such as saving the last-played
// minute, still happens.
if (!StandIn.Ended)
{
    Application.Quit();
}

// Presses a shown, interactable button as a tap on it would.
static void Click(string name)
{
    // Only buttons on shown objects in the scene are found, so a button under a hidden bar reports
    // that it can't be pressed.
    Button button = UnityEngine.Object.FindObjectsOfType<Button>().FirstOrDefault(b => b.gameObject.name == name);
    if (button == null || !button.interactable)
    {
        Console.WriteLine(name + " can't be pressed");
        return;
    }
    button.onClick.Invoke();
    // One frame runs after the click so its effects show before the next command.
    StandIn.Frame();
}

static void Show()
{
    Console.WriteLine("--- screen ---");
    // Find returns the bait by name; it is null only if no "Bait" was built.
    Console.WriteLine("Bait at " + FishingScene.Find("Bait").transform.position);
    foreach (Text text in UnityEngine.Object.FindObjectsOfType<Text>())
    {
        Console.WriteLine(text.gameObject.name + ": " + text.text);
    }
    foreach (TextMesh text in UnityEngine.Object.FindObjectsOfType<TextMesh>())
    {
        Console.WriteLine(text.gameObject.name + ": " + text.text);
    }
    Console.WriteLine("images: " + string.Join(", ", UnityEngine.Object.FindObjectsOfType<Image>().Select(i => i.gameObject.name + (i.sprite == null ? "" : " (" + i.sprite.name + ")"))));
    Console.WriteLine("buttons: " + string.Join(", ", UnityEngine.Object.FindObjectsOfType<Button>().Select(b => b.gameObject.name + (b.interactable ? "" : " (can't be pressed)"))));
}
