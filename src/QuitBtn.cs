using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Holds the quit handler for a button.
/// </summary>
public class QuitBtn : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    public void Quit()
    {
        Debug.Log("quit");
        // Application.Quit has no effect in the editor, which is why the log line is kept.
        Application.Quit();
    }

    // Update is called once per frame
    void Update()
    {

    }
}
