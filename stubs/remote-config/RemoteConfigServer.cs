// Stand-in for the game's remote config server: answers every HTTP GET on 127.0.0.1 with the config file.
// Runs and tests reach it through http_proxy, so the fixed OGameConfig.REMOTE_URL stays as it is.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

public static class RemoteConfigServer
{
	// Port 0 takes a free one: read it from the listener's LocalEndpoint.
	public static TcpListener Serve(int port, string text)
	{
		TcpListener listener = new TcpListener(IPAddress.Loopback, port);
		listener.Start();
		Task.Run(() =>
		{
			while (true)
			{
				TcpClient client;
				try { client = listener.AcceptTcpClient(); }
				catch (Exception) { return; }
				using (client)
				{
					NetworkStream stream = client.GetStream();
					StreamReader reader = new StreamReader(stream, Encoding.ASCII);
					string request = reader.ReadLine();
					while (!string.IsNullOrEmpty(reader.ReadLine())) { }
					Console.WriteLine("remote-config: " + request);
					byte[] body = Encoding.UTF8.GetBytes(text);
					byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Type: text/plain\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n");
					stream.Write(head, 0, head.Length);
					stream.Write(body, 0, body.Length);
				}
			}
		});
		return listener;
	}

	// dotnet run --project stubs/remote-config [-- PORT [FILE]]
	static void Main(string[] args)
	{
		int port = args.Length > 0 ? int.Parse(args[0]) : 8099;
		string file = args.Length > 1 ? args[1] : Path.Combine(AppContext.BaseDirectory, "ConfigZigzag.txt");
		Serve(port, File.ReadAllText(file));
		Console.WriteLine("remote-config: serving " + file + " on 127.0.0.1:" + port);
		Thread.Sleep(Timeout.Infinite);
	}
}
