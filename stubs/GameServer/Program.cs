// Stand-in for the game's race server, not the server: it listens on localhost at the port given
// (default: the client's), prints each request it receives by its message name, and sends each
// line of standard input to the client as one message, written "<message id> <value> ...",
// where a value with a '.' is a float and any other an int.
using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Network;

int port = args.Length > 0 ? int.Parse(args[0]) : new NetworkClient().port;
TcpListener listener = new TcpListener(IPAddress.Loopback, port);
listener.Start();
Console.WriteLine("Listening on localhost:" + port);
BinaryWriter client = null;

new Thread(() =>
{
	while (true)
	{
		NetworkStream stream = listener.AcceptTcpClient().GetStream();
		client = new BinaryWriter(stream);
		Console.WriteLine("Viewer connected");
		new Thread(() =>
		{
			BinaryReader reader = new BinaryReader(stream);
			try
			{
				while (true)
				{
					int length = reader.ReadInt32();
					message request = (message)reader.ReadInt32();
					reader.ReadBytes(length - 4);
					Console.WriteLine(request);
				}
			}
			catch (IOException)
			{
				Console.WriteLine("Viewer left");
			}
		}) { IsBackground = true }.Start();
	}
}) { IsBackground = true }.Start();

string line;
while ((line = Console.ReadLine()) != null)
{
	string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	if (words.Length == 0 || client == null)
		continue;
	MemoryStream body = new MemoryStream();
	BinaryWriter writer = new BinaryWriter(body);
	foreach (string word in words)
	{
		if (word.Contains('.'))
			writer.Write(float.Parse(word, CultureInfo.InvariantCulture));
		else
			writer.Write(int.Parse(word));
	}
	client.Write((int)body.Length);
	client.Write(body.ToArray());
	client.Flush();
}
