using System;
using System.Net.NetworkInformation;
using System.Threading.Tasks;
using UnityEngine;

/// <summary>
/// Shows frames per second, and on request memory, garbage collections and ping to the server.
/// </summary>
public class FPSDisplay : MonoBehaviour
{
	private float deltaTime;
	private bool showDebug = true;
	private bool showMemory;
	private bool showGarbage;
	private bool showPing;
	private ViewerManager viewer;
	private Task<PingReply> ping;
	private string pingText = "...";

	void Update()
	{
		// Smoothed frame time
		deltaTime += (Time.deltaTime - deltaTime) * 0.1f;

		// The ping runs in the background; a finished one is read and the next one sent
		if (showPing && (ping == null || ping.IsCompleted))
		{
			if (ping != null)
			{
				pingText = ping.IsCompletedSuccessfully && ping.Result.Status == IPStatus.Success ? ping.Result.RoundtripTime + " ms" : "no reply";
			}
			ping = new Ping().SendPingAsync(viewer.m_Network.host, 1000);
		}
	}

	void OnGUI()
	{
		if (!showDebug)
		{
			return;
		}

		GUIStyle style = new GUIStyle();
		Rect rect = new Rect(0, 0, Screen.width, Screen.height * 2 / 100);
		style.alignment = TextAnchor.UpperLeft;
		style.fontSize = Screen.height * 2 / 100;
		style.normal.textColor = Color.white;

		string text = string.Format("{0:0.0} ms ({1:0.} fps)", deltaTime * 1000.0f, 1.0f / deltaTime);
		if (showMemory)
			text += string.Format(" Memory: {0} bytes", GC.GetTotalMemory(false));
		if (showGarbage)
			text += string.Format(" GC: {0}", GC.CollectionCount(0));
		if (showPing)
			text += " Ping: " + pingText;

		GUI.Label(rect, text, style);
	}

	public void toggleMemory()
	{
		showMemory = !showMemory;
	}

	public void toggleGarbage()
	{
		showGarbage = !showGarbage;
	}

	public void togglePing(ViewerManager viewer)
	{
		this.viewer = viewer;
		showPing = !showPing;
	}

	public void toggleDebug()
	{
		showDebug = !showDebug;
	}
}
