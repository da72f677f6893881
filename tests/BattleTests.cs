/*
 * Drives battle scenes through the Play harness and checks the player, the camera, the selection
 * panels and placement against the shared static_number fields and the camera's game_control grid
 * kabejoukyou. Each test opens a Play with Play.Battle and feeds it script lines through Run, such
 * as frames, key, hold, click, lmb, rmb, wheel and look. It then reads objects by name, component
 * values, the window text and the sounds collected by Engine.TakeSounds. Stand moves and turns the
 * player between steps, so that the next lmb or rmb aims at a chosen cell.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
	public class BattleTests
	{
		// A battle in the given stage; the placement file holds the money, soldiers and walls given.
		static Transform Player => Play.Find("player").transform;
		static GameObject[] Named(string name) => Engine.Objects.Where(o => o.name == name).ToArray();
		static int[,,] Cells => Play.Get<game_control>("camera").kabejoukyou;
		static string Window => Play.Get<Text>("window_moji").text;

		[Fact]
		public void PlayerMovesJumpsAndTheCameraSwitchesZoomsAndLooks()
		{
			using Play play = Play.Battle(-1);
			Animator anime = Play.Get<Animator>("player2");
			// Each entry is the keys held together and the expected signs of the x and z
			// displacement; a zero sign accepts any movement on that axis, since the product with
			// it is always 0.
			foreach ((string keys, float dx, float dz) in new[] { ("d", 1f, 0f), ("w", 0f, 1f), ("a", -1f, 0f), ("s", 0f, -1f), ("w d", 1f, 1f) })
			{
				play.Run("frames 60");
				Vector3 before = Player.position;
				foreach (string key in keys.Split(' ')) Engine.SetKey(key, true);
				play.Run("frames 8");
				// The Animator value hasiru reads 1 while a move key is held and 0 one frame after
				// release.
				Assert.Equal(1, anime.GetInteger("hasiru"));
				foreach (string key in keys.Split(' ')) Engine.SetKey(key, false);
				play.Run("frames 1");
				Assert.Equal(0, anime.GetInteger("hasiru"));
				Vector3 moved = Player.position - before;
				// Passes when each component agrees in sign with dx and dz and the whole move
				// exceeds 0.1 units; for "w d" both x and z must be non-negative.
				Assert.True(moved.x * dx >= 0 && moved.z * dz >= 0 && moved.magnitude > 0.1f, keys + " moved " + moved);
			}
			// Ten frames after Space the player is above 1.3. A second Space in mid-air must leave
			// the upward velocity below 5, and 90 frames later the player is back at height 1,
			// compared to one decimal place.
			play.Run("frames 30\nkey Space\nframes 10");
			Assert.True(Player.position.y > 1.3f);
			play.Run("key Space");
			Assert.True(Player.GetComponent<Rigidbody>().velocity.y < 5);
			play.Run("frames 90");
			Assert.Equal(1, Player.position.y, 1);

			Transform camera = Play.Find("camera").transform;
			// The camera starts at (10, 12, -15); one wheel step brings its height to 8.7, checked
			// to three decimals.
			Assert.Equal(new Vector3(10, 12, -15), camera.position);
			play.Run("wheel 1");
			Assert.Equal(8.7f, camera.position.y, 3);
			// After Alpha3 the camera's x follows the player while z stays at -15; after Alpha2
			// the camera stays within 6 units of the player.
			play.Run("key Alpha3\nwheel -5\nframes 1");
			Assert.Equal((Player.position.x, -15f), (camera.position.x, camera.position.z));
			play.Run("key Alpha2\nframes 1");
			Assert.True((camera.position - Player.position).magnitude < 6);
			float yaw = camera.eulerAngles.y;
			// Look input turns nothing until LeftAlt locks the cursor; after that a horizontal
			// look of 10 adds 30 degrees of yaw.
			play.Run("look 10 0");
			Assert.Equal(yaw, camera.eulerAngles.y);
			play.Run("key LeftAlt\nlook 10 0");
			Assert.True(Screen.lockCursor);
			Assert.Equal(yaw + 30, camera.eulerAngles.y, 3);
			// Alpha1 puts the camera at z = -10.5.
			play.Run("key Alpha1\nframes 1");
			Assert.Equal(-10.5f, camera.position.z, 3);

			// A player moved down to y = -3 is found at y = 8 one frame later.
			Player.position = new Vector3(5, -3, 3);
			play.Run("frames 1");
			Assert.Equal(8, Player.position.y, 1);
		}

		[Fact]
		public void SelectionButtonsDescribeTheirCurrentCostAndCataloguesShowOnePanel()
		{
			using Play play = Play.Battle(-1);
			string[] panels = { "tama_ichiran", "yuudou_ichiran", "bougyo_ichiran", "bakuha_ichiran", "kabe_ichiran" };
			string[][] buttons = {
				new[] { "one_way", "three_way", "five_way", "nine_way", "rensha" },
				new[] { "nerai", "snipe", "yuudou", "yuudou_3way", "yuudou_bakugeki" },
				new[] { "taikyuu", "tate", "sakusei_shurui_23", "sakusei_shurui_24", "sakusei_shurui_25" },
				new[] { "sakusei_shurui_31", "sakusei_shurui_32", "sakusei_shurui_33", "sakusei_shurui_34", "sakusei_shurui_35" },
				new[] { "kabe_1", "kabe_2", "kabe_3", "kabe_4", "kabe_5" } };
			// With two type 1 soldiers counted, the one_way cost shown is raised twice by 1.05, as
			// the expected text below computes.
			static_number.mikata_kazu_1 = 2;
			for (int p = 0; p < 5; p++)
			{
				// Until its panel is shown, a panel's first button cannot be clicked, which the
				// harness reports as no button.
				Assert.Contains("no button", play.Run("click " + buttons[p][0]));
				play.Run("click " + panels[p] + "_hyouji");
				// Exactly the chosen panel sits at anchored y 0; every other panel is elsewhere.
				Assert.Equal(new[] { panels[p] }, panels.Where(n => Play.Get<RectTransform>(n).anchoredPosition.y == 0));
				for (int i = 0; i < 5; i++)
				{
					play.Run("click " + buttons[p][i]);
					// Wall buttons read kabe_cost_1 to kabe_cost_5, and the others read the
					// mikata_cost_ field numbered 10p+i+1, so p = 2, i = 3 gives mikata_cost_24
					// for sakusei_shurui_24.
					string field = p == 4 ? "kabe_cost_" + (i + 1) : "mikata_cost_" + (10 * p + i + 1);
					int cost = (int)typeof(static_number).GetField(field).GetValue(null);
					// The int cast truncates, so a cost of 100 would show as 110, from 110.25.
					Assert.Contains("コスト:" + (p + i == 0 ? (int)(cost * 1.05f * 1.05f) : cost) + "\n", Window);
				}
			}
		}
	
		// Points the player along +x or +z, standing on the cell below the one given.
		static void Stand(Play play, string key, float x, float y, float z)
		{
			// The one-frame hold turns the player toward +x or +z, which sets the cell in front
			// that the next lmb or rmb uses. Position and velocity are then overwritten so that
			// the walk itself does not count, and two frames pass before the next step.
			play.Run("frames 31\nhold " + key + " 1");
			Player.position = new Vector3(x, y, z);
			Player.GetComponent<Rigidbody>().velocity = Vector3.zero;
			play.Run("frames 2");
		}

		[Fact]
		public void WallsGoOnFreeSupportedCellsForAGrowingCost()
		{
			using Play play = Play.Battle(-1);
			// From the start position the cell in front is (4, 1, 3): the first wall, of kind 101,
			// costs 10 of the 10000, sets that grid cell to 1 and plays power11.
			play.Run("lmb");
			Assert.Equal((9990, 1, 1), (static_number.sikin, static_number.kabe_kazu_1, Cells[4, 1, 3]));
			Assert.Equal((101, new Vector3(4, 1, 3)), (Named("kabe(Clone)")[0].GetComponent<kabe_control>().kabe_shurui, Named("kabe(Clone)")[0].transform.position));
			Assert.Contains("audio3: power11", Engine.TakeSounds());
			// A second lmb on the same cell charges nothing, adds no wall and plays cursor20.
			play.Run("frames 31\nlmb");
			Assert.Equal((9990, 1), (static_number.sikin, Named("kabe(Clone)").Length));
			Assert.Contains("audio3: cursor20", Engine.TakeSounds());

			play.Run("click kabe_ichiran_hyouji\nclick kabe_5");
			// Facing +x from (4, 2.1, 3) aims at (5, 2, 3), which has nothing under it, so the
			// kabe_5 wall is refused.
			Stand(play, "d", 4, 2.1f, 3);
			play.Run("lmb");
			Assert.Equal((0, 9990), (Cells[5, 2, 3], static_number.sikin));
			// A wall at (5, 1, 3) costs 500 and gives (5, 2, 3) support. The second kabe_5 wall
			// then costs 625, that is 500 × 1.25, and the window shows the next cost as 781, from
			// 625 × 1.25 = 781.25.
			Stand(play, "w", 5, 1, 2);
			play.Run("lmb");
			Stand(play, "d", 4, 2.1f, 3);
			play.Run("lmb");
			Assert.Equal((1, 1, 9990 - 500 - 625), (Cells[5, 1, 3], Cells[5, 2, 3], static_number.sikin));
			Assert.Contains("コスト:781", Window);

			// With 780 left, one short of 781, the wall at (19, 1, 3) is refused with cursor20.
			Stand(play, "d", 18, 1, 3);
			static_number.sikin = 780;
			Engine.TakeSounds();
			play.Run("lmb");
			Assert.Equal((0, 780), (Cells[19, 1, 3], static_number.sikin));
			Assert.Contains("audio3: cursor20", Engine.TakeSounds());
			// Facing +x from x = 19 aims at x = 20, where no kabe_1 wall is placed: the three
			// earlier walls stay the only ones and nothing is charged.
			Stand(play, "d", 19, 1, 3);
			play.Run("click kabe_1\nlmb");
			Assert.Equal((3, 780), (Named("kabe(Clone)").Length, static_number.sikin));

			// Under the Alpha3 camera, w still aims along +z, so the wall lands at (8, 1, 4) for
			// 10.
			play.Run("key Alpha3");
			Stand(play, "w", 8, 1, 3);
			play.Run("lmb");
			Assert.Equal((1, 770), (Cells[8, 1, 4], static_number.sikin));
		}

		[Fact]
		public void SoldierPlacementPausesThePlayerForTheSummon()
		{
			using Play play = Play.Battle(-1);
			// Placing a type 1 soldier costs 100, sets the Animator value shoukan to 1 and raises
			// the shown cost to 104.
			play.Run("click tama_ichiran_hyouji\nclick one_way\nlmb");
			mikata_control soldier = Play.Get<mikata_control>("mikata(Clone)");
			Assert.Equal((1, 9900, 1), (soldier.mikata_shurui, static_number.sikin, static_number.mikata_kazu_1));
			Assert.Equal(1, Play.Get<Animator>("player2").GetInteger("shoukan"));
			Assert.Contains("コスト:104", Window);
			Vector3 before = Player.position;
			// For a while after the summon, held movement and another lmb do nothing; shoukan
			// returns to 0 within 20 frames.
			play.Run("hold w 10\nlmb");
			Assert.Equal((before, 1), (Player.position, Named("mikata(Clone)").Length));
			play.Run("frames 20");
			Assert.Equal(0, Play.Get<Animator>("player2").GetInteger("shoukan"));
			play.Run("frames 30");
			// Compared as two-decimal text, so that float noise in the soldier's resting position
			// cannot fail the test.
			Assert.Equal(new Vector3(4, 0.95f, 3).ToString(), soldier.transform.position.ToString());
			// A second soldier, at (6, 1, 3), is charged the 104 that was shown.
			Stand(play, "w", 6, 1, 2);
			play.Run("lmb");
			Assert.Equal((2, 9900 - 104), (Named("mikata(Clone)").Length, static_number.sikin));
		}

		[Fact]
		public void ASoldierOnATakenCellIsWithdrawnAndAWallOnASoldierGoes()
		{
			using Play play = Play.Battle(-1);
			// The second lmb on the occupied cell adds no soldier and charges nothing.
			play.Run("click tama_ichiran_hyouji\nclick one_way\nlmb\nframes 30\nlmb\nframes 30");
			Assert.Equal((1, 9900), (Named("mikata(Clone)").Length, static_number.sikin));
			int bars = Named("HP_kuro(Clone)").Length;
			// A kabe_1 wall tried straight away on the soldier's cell (4, 1, 3) is not placed and
			// adds no HP bar; placed from (3, 1, 3) facing +x, it then takes that cell.
			play.Run("click kabe_ichiran_hyouji\nclick kabe_1\nlmb\nframes 1");
			Assert.Equal((0, 0, bars), (Named("kabe(Clone)").Length, Cells[4, 1, 3], Named("HP_kuro(Clone)").Length));
			Stand(play, "d", 3, 1, 3);
			play.Run("lmb\nframes 1");
			Assert.Equal((1, 1), (Named("kabe(Clone)").Length, Cells[4, 1, 3]));
		}

		[Fact]
		public void RightClickRemovesWithARefundOnlyInTutorialAndEditor()
		{
			using (Play play = Play.Battle(-1))
			{
				// In the editor a wall costing 10 and a rensha soldier at (6, 1, 3) are placed.
				// Right clicks then remove each one, returning its money in full and clearing its
				// counter and cell.
				play.Run("lmb\nframes 31\nclick tama_ichiran_hyouji\nclick rensha");
				Stand(play, "w", 6, 1, 2);
				play.Run("lmb\nframes 31");
				Engine.TakeSounds();
				play.Run("rmb\nframes 1");
				Assert.Empty(Named("mikata(Clone)"));
				Assert.Equal((0, 9990), (static_number.mikata_kazu_5, static_number.sikin));
				Assert.Contains("audio3: power00", Engine.TakeSounds());
				Stand(play, "d", 3, 1, 3);
				play.Run("rmb\nframes 1");
				Assert.Empty(Named("kabe(Clone)"));
				Assert.Equal((0, 10000, 0), (static_number.kabe_kazu_1, static_number.sikin, Cells[4, 1, 3]));
			}
			using (Play play = Play.Battle(1, 3000, walls: new[] { (101, 4, 1, 3) }))
			{
				play.Run("rmb\nframes 1");
				Assert.Empty(Named("kabe(Clone)"));
				Assert.Equal((1, 6000, 0), (static_number.kabe_kazu_1, static_number.sikin, Cells[4, 1, 3]));
			}
		}
	}
}
