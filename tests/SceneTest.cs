using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Network;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The tests share the engine's one scene, so they run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts on the example's scene after its first frame, with its network client
// connected to a server socket of the test's own on loopback.
public abstract class SceneTest : IDisposable
{
	protected TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
	protected NetworkStream server;
	protected ViewerManager viewer;
	protected Track track;

	protected SceneTest()
	{
		Host.Reset();
		EventsSystem.instance = null;
		listener.Start();
		viewer = ViewerScene.Build(((IPEndPoint)listener.LocalEndpoint).Port);
		track = viewer.m_track.GetComponent<TrackObject>().m_track;
		Host.Frame();
		server = listener.AcceptTcpClient().GetStream();
	}

	public void Dispose()
	{
		server.Dispose();
		listener.Stop();
	}

	protected static T find<T>(string name)
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	protected static string text(string name)
	{
		return find<Text>(name).text;
	}

	// Ctrl+Shift held with the key, then let go
	protected static void press(KeyCode key)
	{
		Host.Frame(KeyCode.LeftControl, KeyCode.LeftShift, key);
		Host.Frame();
	}

	// Frames until the condition holds, as a message may take a moment to arrive
	protected static void frameUntil(Func<bool> condition)
	{
		for (int i = 0; i < 200 && !condition(); i++)
		{
			Thread.Sleep(10);
			Host.Frame();
		}
	}

	protected static byte[] payload(object[] values)
	{
		MemoryStream body = new MemoryStream();
		BinaryWriter writer = new BinaryWriter(body);
		foreach (object value in values)
		{
			if (value is float)
				writer.Write((float)value);
			else
				writer.Write((int)value);
		}
		return body.ToArray();
	}

	// A framed message from the server: length, then id and values
	protected static byte[] framed(params object[] idAndValues)
	{
		byte[] body = payload(idAndValues);
		return payload(new object[] { body.Length }).Concat(body).ToArray();
	}

	protected message received()
	{
		BinaryReader reader = new BinaryReader(server);
		Assert.Equal(4, reader.ReadInt32());
		return (message)reader.ReadInt32();
	}
}
