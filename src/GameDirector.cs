using UnityEngine;

/// <summary>
/// Directs the race from the viewer's side.
/// </summary>
public class GameDirector : MonoBehaviour
{
	public static GameDirector gameDirector;
	public ViewerManager viewerManager;

	void Awake()
	{
		gameDirector = this;
	}

	// Ask the server to start the race
	public void shouldStart()
	{
		viewerManager.m_Network.requestStartRace();
	}
}
