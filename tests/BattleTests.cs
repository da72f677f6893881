using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
	public class BattleTests
	{
		// A battle in the given stage; the placement file holds the money, soldiers and walls given.
		static Play Battle(int stage, int money = 10000, (int type, float x, float y, float z)[] soldiers = null, (int type, int x, int y, int z)[] walls = null)
		{
			Play play = new Play("battle");
			using (BinaryWriter w = new BinaryWriter(File.Create(Path.Combine(play.data, "ichi"))))
			{
				w.Write(money);
				w.Write(soldiers?.Length ?? 0);
				foreach (var s in soldiers ?? new (int, float, float, float)[0]) { w.Write(s.type); w.Write((double)s.x); w.Write((double)s.y); w.Write((double)s.z); }
				w.Write(walls?.Length ?? 0);
				foreach (var k in walls ?? new (int, int, int, int)[0]) { w.Write(k.type); w.Write(k.x); w.Write(k.y); w.Write(k.z); }
			}
			static_number.stage = stage;
			play.Run("frames 1");
			return play;
		}

		static Transform Player => Play.Find("player").transform;
		static GameObject[] Named(string name) => Engine.Objects.Where(o => o.name == name).ToArray();
		static int[,,] Cells => Play.Get<game_control>("camera").kabejoukyou;
		static string Window => Play.Get<Text>("window_moji").text;

		[Fact]
		public void PlayerMovesJumpsAndTheCameraSwitchesZoomsAndLooks()
		{
			using Play play = Battle(-1);
			Animator anime = Play.Get<Animator>("player2");
			foreach ((string keys, float dx, float dz) in new[] { ("d", 1f, 0f), ("w", 0f, 1f), ("a", -1f, 0f), ("s", 0f, -1f), ("w d", 1f, 1f) })
			{
				play.Run("frames 60");
				Vector3 before = Player.position;
				foreach (string key in keys.Split(' ')) Engine.SetKey(key, true);
				play.Run("frames 8");
				Assert.Equal(1, anime.GetInteger("hasiru"));
				foreach (string key in keys.Split(' ')) Engine.SetKey(key, false);
				play.Run("frames 1");
				Assert.Equal(0, anime.GetInteger("hasiru"));
				Vector3 moved = Player.position - before;
				Assert.True(moved.x * dx >= 0 && moved.z * dz >= 0 && moved.magnitude > 0.1f, keys + " moved " + moved);
			}
			play.Run("frames 30\nkey Space\nframes 10");
			Assert.True(Player.position.y > 1.3f);
			play.Run("key Space");
			Assert.True(Player.GetComponent<Rigidbody>().velocity.y < 5);
			play.Run("frames 90");
			Assert.Equal(1, Player.position.y, 1);

			Transform camera = Play.Find("camera").transform;
			Assert.Equal(new Vector3(10, 12, -15), camera.position);
			play.Run("wheel 1");
			Assert.Equal(8.7f, camera.position.y, 3);
			play.Run("key Alpha3\nwheel -5\nframes 1");
			Assert.Equal((Player.position.x, -15f), (camera.position.x, camera.position.z));
			play.Run("key Alpha2\nframes 1");
			Assert.True((camera.position - Player.position).magnitude < 6);
			float yaw = camera.eulerAngles.y;
			play.Run("look 10 0");
			Assert.Equal(yaw, camera.eulerAngles.y);
			play.Run("key LeftAlt\nlook 10 0");
			Assert.True(Screen.lockCursor);
			Assert.Equal(yaw + 30, camera.eulerAngles.y, 3);
			play.Run("key Alpha1\nframes 1");
			Assert.Equal(-10.5f, camera.position.z, 3);

			Player.position = new Vector3(5, -3, 3);
			play.Run("frames 1");
			Assert.Equal(8, Player.position.y, 1);
		}

		[Fact]
		public void SelectionButtonsDescribeTheirCurrentCostAndCataloguesShowOnePanel()
		{
			using Play play = Battle(-1);
			string[] panels = { "tama_ichiran", "yuudou_ichiran", "bougyo_ichiran", "bakuha_ichiran", "kabe_ichiran" };
			string[][] buttons = {
				new[] { "one_way", "three_way", "five_way", "nine_way", "rensha" },
				new[] { "nerai", "snipe", "yuudou", "yuudou_3way", "yuudou_bakugeki" },
				new[] { "taikyuu", "tate", "sakusei_shurui_23", "sakusei_shurui_24", "sakusei_shurui_25" },
				new[] { "sakusei_shurui_31", "sakusei_shurui_32", "sakusei_shurui_33", "sakusei_shurui_34", "sakusei_shurui_35" },
				new[] { "kabe_1", "kabe_2", "kabe_3", "kabe_4", "kabe_5" } };
			static_number.mikata_kazu_1 = 2;
			for (int p = 0; p < 5; p++)
			{
				Assert.Contains("no button", play.Run("click " + buttons[p][0]));
				play.Run("click " + panels[p] + "_hyouji");
				Assert.Equal(new[] { panels[p] }, panels.Where(n => Play.Get<RectTransform>(n).anchoredPosition.y == 0));
				for (int i = 0; i < 5; i++)
				{
					play.Run("click " + buttons[p][i]);
					string field = p == 4 ? "kabe_cost_" + (i + 1) : "mikata_cost_" + (10 * p + i + 1);
					int cost = (int)typeof(static_number).GetField(field).GetValue(null);
					Assert.Contains("コスト:" + (p + i == 0 ? (int)(cost * 1.05f * 1.05f) : cost) + "\n", Window);
				}
			}
		}
	}
}
