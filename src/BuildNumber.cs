using UnityEngine;

public class BuildNumber : MonoBehaviour
{
    /// <summary>
    /// Shows the Build Number in game.
    /// </summary>
    void OnGUI()
    {
        int screenwidth = Screen.width;
        int screenheight = Screen.height;

        // Change the GUI Text option based on screen width and hight, then show it.
        GUIStyle style = new GUIStyle();
        // Anchored at the very bottom edge; LowerCenter keeps the text from drawing below the
        // screen.
        Rect rect = new Rect(screenwidth / 2, screenheight, 0, 0);
        style.alignment = TextAnchor.LowerCenter;
        style.fontSize = screenheight * 2 / 100;
        style.normal.textColor = Color.white;

        // Show the build and server versions
        string text = "Build: 1.5 Server: 2.3";

        GUI.Label(rect, text, style);
    
    }

}
