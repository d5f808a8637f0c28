using UnityEngine;
using System;
using System.Net.NetworkInformation;


/// <summary>
/// Used to see how much data is being sent and received on a client.
/// </summary>
public class NetworkMonitor : MonoBehaviour
{
    // Data received
    public float bytesIn;

    // Data sent
    public float bytesOut;

    /// <summary>
    /// Empty; bytesIn and bytesOut only change when set from outside.
    /// </summary>
    void Update()
    {
    }

    /// <summary>
    /// Sets up and displays the network.
    /// </summary>
    void OnGUI()
    {
        int screenwidth = Screen.width;
        int screenheight = Screen.height;

        // Change the GUI Text option based on screen width and hight, then show it.
        GUIStyle style = new GUIStyle();
        // Zero-size rect anchored 30 pixels above the bottom centre; MiddleCenter keeps the text
        // centred on that point.
        Rect rect = new Rect(screenwidth / 2, screenheight - 30, 0, 0);
        style.alignment = TextAnchor.MiddleCenter;
        // Font scales to 2% of screen height, for example 21 at 1080 pixels, using integer
        // division.
        style.fontSize = screenheight * 2 / 100;
        style.normal.textColor = Color.white;

        // Show a formated string with our two values represented
        string text = String.Format(" ({0:0.} bytesIn ({1:0.} bytesOut )", bytesIn, bytesOut);

        GUI.Label(rect, text, style);
    }
}
