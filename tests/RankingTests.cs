/*
 * Checks the intermission ranking panel against a local leaderboard server. Scores are posted to
 * it directly, the game fetches them through http_proxy, and the panel's text_moto rows are read
 * back by position.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
	public class RankingTests
	{
		// The leaderboard stand-in on a free port, reached through the http_proxy setting.
		static HttpClient Board(Play play)
		{
			// Binding to port 0 lets the system pick a free port, which is read and then released
			// for the server.
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			new Ranking.Leaderboard(port).Start();
			// Replaces the proxy the Play constructor set, so the game's requests reach this
			// server.
			Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + port);
			return new HttpClient(new HttpClientHandler { Proxy = new WebProxy("http://127.0.0.1:" + port) });
		}

		const string Url = "http://dreamlo.com/lb/YOUR_DREAMLO_PRIVATE_KEY/";

		// The ranking panel's rows, top to bottom: rank, name and score, and whether they are red.
		static string[] Rows() => Engine.Objects.Where(o => o.name == "text_moto(Clone)")
			.GroupBy(o => o.transform.localPosition.y).OrderByDescending(g => g.Key)
			.Select(g => g.Key + " " + string.Join(" ", g.OrderBy(o => o.transform.localPosition.x).Select(o => o.GetComponent<Text>().text)) + (g.All(o => o.GetComponent<Text>().color.Equals(Color.red)) ? " red" : ""))
			.ToArray();

		static Play Visit(string name, string id)
		{
			Play play = new Play("intermission");
			(static_number.kaiwa1, static_number.name, static_number.id) = (true, name, id);
			return play;
		}

		[Fact]
		public void RankingShowsTheTopTenThePlayersRowAndTheLast()
		{
			using Play play = Visit("alice", "7");
			HttpClient client = Board(play);
			// Names are posted as name%40id, where %40 is an encoded @. p1 to p12 score 10 to 120,
			// and alice posts 15 and then 5.
			for (int i = 1; i <= 12; i++) client.GetStringAsync(Url + "add/p" + i + "%40" + i + "/" + (i * 10)).Wait();
			client.GetStringAsync(Url + "add/alice%407/15").Wait();
			client.GetStringAsync(Url + "add/alice%407/5").Wait();
			// nettoni is on view after the first frame and gone after the second.
			play.Run("frames 1");
			Assert.NotNull(Play.Find("nettoni"));
			play.Run("frames 1");
			Assert.Null(Play.Find("nettoni"));
			string[] rows = Rows();
			// The top ten, alice's row in red, and the last entry. Since the last row is p1 at
			// rank 13, only alice's 15 is listed.
			Assert.Equal(12, rows.Length);
			Assert.Equal("0 1 p12 120", rows[0]);
			Assert.Equal("-360 10 p3 30", rows[9]);
			Assert.Equal("-440 12 alice 15 red", rows[10]);
			Assert.Equal("-500 13 p1 10", rows[11]);
		}

		[Fact]
		public void ALevelModeWinIsUploadedUnlessItsNameWouldChangeInAUrl()
		{
			using Play play = Visit("alice", "42");
			HttpClient client = Board(play);
			(static_number.shouri, static_number.stage, static_number.level) = (1, 100, 37);
			play.Run("frames 3");
			Assert.Equal("alice@42|37\n", client.GetStringAsync(Url + "pipe/").Result);
			Assert.Equal(new[] { "0 1 alice 37 red" }, Rows());
			Assert.Equal(0, static_number.shouri);

			play.Restart("intermission");
			(static_number.kaiwa1, static_number.name, static_number.id) = (true, "bob smith", "9");
			(static_number.shouri, static_number.stage, static_number.level) = (1, 100, 50);
			// Under the name bob smith nothing new is posted, and alice's row is no longer red.
			play.Run("frames 2");
			Assert.Equal("alice@42|37\n", client.GetStringAsync(Url + "pipe/").Result);
			Assert.Null(Play.Find("nettoni"));
			Assert.Equal(new[] { "0 1 alice 37" }, Rows());
		}

		[Fact]
		public void AFailedDownloadLeavesThePanelEmpty()
		{
			using Play play = Visit("alice", "7");
			// Without Board, http_proxy still points at port 9 from the Play constructor, so the
			// fetch fails.
			play.Run("frames 2");
			Assert.Null(Play.Find("nettoni"));
			Assert.Empty(Rows());
		}
	}
}
