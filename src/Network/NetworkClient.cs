using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.Net.Sockets;
using UnityEngine;

namespace Network
{
	/// <summary>
	/// The viewer's connection to the game server. A message on the wire is an int32 length of
	/// what follows, an int32 message id, then the payload, all little-endian.
	/// </summary>
	public class NetworkClient : MonoBehaviour
	{
		public string host = "localhost";
		public int port = 7777;

		private NetworkStream stream;
		private NetworkMonitor monitor;
		private List<byte> received = new List<byte>();

		void Start()
		{
			monitor = GetComponent<NetworkMonitor>();
			try
			{
				stream = new TcpClient(host, port).GetStream();
			}
			catch (SocketException e)
			{
				Debug.Log("No game server at " + host + ":" + port + ": " + e.Message);
			}
		}

		// Reads what has arrived and hands each whole event message on
		void Update()
		{
			if (stream == null)
				return;

			byte[] buffer = new byte[4096];
			while (stream.DataAvailable)
			{
				int count = stream.Read(buffer, 0, buffer.Length);
				monitor.bytesIn += count;
				received.AddRange(new ArraySegment<byte>(buffer, 0, count));
			}

			while (received.Count >= 8)
			{
				byte[] head = received.GetRange(0, 8).ToArray();
				int length = BinaryPrimitives.ReadInt32LittleEndian(head);
				if (received.Count < 4 + length)
					return;
				message msgID = (message)BinaryPrimitives.ReadInt32LittleEndian(new ReadOnlySpan<byte>(head, 4, 4));
				byte[] payload = received.GetRange(8, length - 4).ToArray();
				received.RemoveRange(0, 4 + length);

				if (msgID >= message.EVENT_54 && msgID <= message.EVENT_59)
					EventsSystem.instance.getEvent(msgID, new MessageStruct(payload));
			}
		}

		public void requestRefresh()
		{
			send(message.REQUEST_REFRESH);
		}

		public void requestStartRace()
		{
			send(message.REQUEST_START_RACE);
		}

		private void send(message msgID)
		{
			byte[] frame = new byte[8];
			BinaryPrimitives.WriteInt32LittleEndian(frame, 4);
			BinaryPrimitives.WriteInt32LittleEndian(new Span<byte>(frame, 4, 4), (int)msgID);
			stream.Write(frame, 0, frame.Length);
			monitor.bytesOut += frame.Length;
		}
	}
}
