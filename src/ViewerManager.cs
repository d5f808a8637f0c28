using System.Collections.Generic;
using Network;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The race viewer: holds the track, the server connection, the commentary and the chat.
/// </summary>
public class ViewerManager : MonoBehaviour
{
	public GameObject m_track;					// object holding the TrackObject
	public TrackObject track_object;			// taken from m_track when not set
	public NetworkClient m_Network;				// connection to the game server
	public Text commentaryText;					// shows the newest commentary line
	public Text chatText;						// chat lines, one under the other

	private List<(string text, int priority, int seconds)> commentary = new List<(string, int, int)>();

	void Awake()
	{
		if (track_object == null)
		{
			track_object = m_track.GetComponent<TrackObject>();
		}
	}

	// Keep a commentary line with its priority and race second, and show it
	public void addCommentary(string text, int priority, int seconds)
	{
		commentary.Add((text, priority, seconds));
		commentaryText.text = text;
	}

	// Add a line to the chat; id -1 is the viewer itself
	public void addChatMessage(int id, string text)
	{
		string sender = (id == -1) ? "Viewer" : "Car " + id;
		chatText.text += sender + ": " + text + "\n";
	}
}
