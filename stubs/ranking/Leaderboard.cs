// Stand-in for the online leaderboard web service that the intermission uses (not that service):
// an HTTP server on 127.0.0.1 that answers GET .../lb/KEY/add/NAME/SCORE, keeping each name's best
// score, and GET .../lb/KEY/pipe/, a line per name, best first: NAME|SCORE. It answers whatever host
// the request line names, so the game reaches it through the setting http_proxy=http://127.0.0.1:PORT.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Ranking
{
	public sealed class Leaderboard
	{
		readonly TcpListener listener;
		readonly Dictionary<string, Dictionary<string, int>> boards = new Dictionary<string, Dictionary<string, int>>();

		public Leaderboard(int port)
		{
			listener = new TcpListener(IPAddress.Loopback, port);
		}

		public static void Main(string[] args)
		{
			Leaderboard board = new Leaderboard(int.Parse(args[0]));
			board.listener.Start();
			Console.WriteLine("leaderboard on 127.0.0.1:" + args[0]);
			board.Serve();
		}

		/// <summary>Listens at once and serves on a background thread until the process ends.</summary>
		public void Start()
		{
			listener.Start();
			new Thread(Serve) { IsBackground = true }.Start();
		}

		void Serve()
		{
			while (true)
			{
				using TcpClient client = listener.AcceptTcpClient();
				using NetworkStream stream = client.GetStream();
				StreamReader reader = new StreamReader(stream, Encoding.ASCII);
				string requestLine = reader.ReadLine() ?? "";
				while (!string.IsNullOrEmpty(reader.ReadLine())) { }
				(int status, string body) = Answer(requestLine);
				byte[] content = Encoding.UTF8.GetBytes(body);
				byte[] head = Encoding.ASCII.GetBytes($"HTTP/1.1 {status} {(status == 200 ? "OK" : "Not Found")}\r\nContent-Type: text/plain; charset=utf-8\r\nContent-Length: {content.Length}\r\nConnection: close\r\n\r\n");
				stream.Write(head);
				stream.Write(content);
			}
		}

		(int, string) Answer(string requestLine)
		{
			string[] request = requestLine.Split(' ');
			if (request.Length < 2 || request[0] != "GET") return (404, "");
			string target = request[1].StartsWith("http") ? new Uri(request[1]).AbsolutePath : request[1];
			string[] part = target.Split('/', StringSplitOptions.RemoveEmptyEntries);
			int lb = Array.IndexOf(part, "lb");
			if (lb < 0 || part.Length < lb + 3) return (404, "");
			lock (boards)
			{
				if (!boards.TryGetValue(part[lb + 1], out Dictionary<string, int> scores)) boards[part[lb + 1]] = scores = new Dictionary<string, int>();
				if (part[lb + 2] == "pipe")
					return (200, string.Concat(scores.OrderByDescending(s => s.Value).ThenBy(s => s.Key, StringComparer.Ordinal).Select(s => s.Key + "|" + s.Value + "\n")));
				if (part[lb + 2] == "add" && part.Length >= lb + 5 && int.TryParse(part[lb + 4], out int score))
				{
					string name = WebUtility.UrlDecode(part[lb + 3]);
					scores[name] = scores.TryGetValue(name, out int best) ? Math.Max(best, score) : score;
					return (200, "OK");
				}
			}
			return (404, "");
		}
	}
}
