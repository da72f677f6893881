/*
 * Plays battle levels through Play.Battle, which writes the ichi placement file before the first
 * frame. Covered are defeat at the goal or by lost HP, each story stage won, level mode, the
 * tutorial help, the placement editor, and loading a saved placement.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
	/// <summary>The course of a battle: goal and defeat, stages, level mode, tutorial, placement editor.</summary>
	public class StageTests
	{
		// Iron walls over every cell at x = 2, so no enemy reaches the goal.
		static readonly (int, int, int, int)[] Rampart = Enumerable.Range(0, 25).Select(i => (105, 2, 1 + i / 5, 1 + i % 5)).ToArray();

		// The soldiers' part: every enemy out is shot down before it fires.
		static int ShootDown()
		{
			// Counts objects with a teki_control whose teki_shurui is above 0, so the result can
			// be added to a kill count.
			teki_control[] enemies = Engine.Objects.Select(o => o.GetComponent<teki_control>()).Where(t => t != null && t.teki_shurui > 0).ToArray();
			foreach (teki_control enemy in enemies) enemy.HP = 0;
			return enemies.Length;
		}

		static float Scale(string name) => Play.Find(name).transform.localScale.x;
		static float Y(string name) => Play.Get<RectTransform>(name).anchoredPosition.y;

		[Fact]
		public void AnEnemyAtTheGoalCostsDefenceAndDefeatReturnsToIntermission()
		{
			using Play play = Play.Battle(-1);
			GameObject enemy = (GameObject)Object.Instantiate(Play.Find("teki"), new Vector3(3, 1, 1), Quaternion.identity);
			(enemy.GetComponent<teki_control>().teki_shurui, enemy.GetComponent<teki_control>().idou_speed) = (1, 1);
			play.Run("frames 200");
			Assert.True(enemy == null);
			// Defence falls to 9000, shown as a gauge scale of 0.9.
			Assert.Equal((9000f, 0.9f), (static_number.def_point, Scale("defence_gage2")));
			Assert.Contains("audio3: don01", Engine.TakeSounds());
			static_number.def_point = 0;
			play.Run("frames 1");
			Assert.Equal((-1, 0f), (static_number.shouri, Y("haiboku")));
			Assert.Contains("audio1: jingle_haiboku", Engine.TakeSounds());
			// Defeat is set on one frame, and the level changes on the 420th frame after it.
			Assert.DoesNotContain("level:", play.Run("frames 419"));
			Assert.Contains("level: intermission", play.Run("frames 1"));

			Play.Battle(-1, play: play);
			static_number.player_hp = 0;
			play.Run("frames 1");
			Assert.Equal((-1, 0f), (static_number.shouri, Scale("player_hp2")));
			Assert.True(Play.Get<Animator>("player2").GetBool("sibou"));
		}

		[Fact]
		public void StagesRunTheirWavesAndDialogueThenWinSaveTheFlagAndReturn()
		{
			foreach (int stage in new[] { 1, 2, 3, 4, 5, 7, 6 })
			{
				using Play play = Play.Battle(stage, walls: Rampart);
				Play.Find("player").transform.position = new Vector3(0.9f, 1, 3);
				Assert.Equal(0, Y("msgs"));
				Assert.NotEmpty(Play.Get<Text>("message").text);
				// Frame count at which the stage is won. The battle's first frame and the next 600
				// come first, then the loop runs win - 601 more frames in steps of 30, shooting
				// down enemies between steps. For 7800 that is 239 steps of 30 and one of 29, and
				// the win shows on the single frame after.
				int win = stage == 6 ? 10200 : 7800;
				play.Run("frames 600");
				Assert.Contains(Engine.Objects, o => o.name == "teki(Clone)");
				Assert.InRange(Scale("enemy_gage2"), 0.9f, 0.93f);
				int kills = 0;
				for (int f = 601; f < win; f += 30)
				{
					kills += ShootDown();
					play.Run("frames " + System.Math.Min(30, win - f));
				}
				Assert.True(kills > 20);
				Assert.Equal(0, static_number.shouri);
				play.Run("frames 1");
				Assert.Equal((1, 0f), (static_number.shouri, Y("shouri")));
				Assert.DoesNotContain(Engine.Objects, o => o.name == "teki(Clone)");
				// Flags are cleared in memory and reloaded, so the reflected field stage<N>c must
				// come from the save; stage 4 checks stage4c.
				static_number.stage1c = static_number.stage6c = false;
				save.sys_load();
				Assert.True((bool)typeof(static_number).GetField("stage" + stage + "c").GetValue(null));
				Assert.Contains("level: " + (stage == 6 ? "ending" : "intermission"), play.Run("frames 420"));
			}
		}

		[Fact]
		public void LevelModeSendsRandomWavesAndWinsWhenTheKillGaugeEmpties()
		{
			using Play play = Play.Battle(100, walls: Rampart);
			Assert.Equal("Level:100", Play.Get<Text>("level").text);
			int kills = 0;
			// Each round runs 30 frames, shoots down what is out, and runs 2 more. Until the win,
			// the enemy gauge is enemy_kazu / 60, so 30 left gives 0.5. The loop also stops at 200
			// kills.
			while (static_number.shouri == 0 && kills < 200)
			{
				play.Run("frames 30");
				kills += ShootDown();
				play.Run("frames 2");
				if (static_number.shouri == 0) Assert.Equal(static_number.enemy_kazu / 60f, Scale("enemy_gage2"), 3);
			}
			Assert.Equal((1, 0f), (static_number.shouri, Y("shouri")));
			Assert.InRange(kills, 60, 90);
			Assert.Contains("level: intermission", play.Run("frames 420"));
		}

		[Fact]
		public void TutorialHelpAdvancesWithEnterAndEscapeLeaves()
		{
			using Play play = Play.Battle(0);
			Text message = Play.Get<Text>("message");
			// Seventeen readings, each taken before Return and a frame. Sixteen different texts,
			// with the last two equal, show that Return on the last page leaves it in place.
			string[] seen = Enumerable.Range(0, 17).Select(_ => { string shown = message.text; play.Run("key Return\nframes 1"); return shown; }).ToArray();
			Assert.Equal(16, seen.Distinct().Count());
			Assert.Equal(seen[15], seen[16]);
			Assert.Equal(0, Y("msgs"));
			Assert.Contains("level: intermission", play.Run("key Escape"));
		}

		[Fact]
		public void PlacementEditorResetsMoneyWithBonusesAndSavesOnEscape()
		{
			using Play play = Play.Battle(-1, 3000, new[] { (1, 5.0, 1.0, 3.0), (22, 6.0, 1.0, 3.0) }, new[] { (101, 4, 1, 3) });
			// Counts match the file, and stage -1 keeps the money at 3000, while stage 1 below
			// doubles it.
			Assert.Equal((3000, 1, 1, 1), (static_number.sikin, static_number.mikata_kazu_1, static_number.mikata_kazu_22, static_number.kabe_kazu_1));
			static_number.stage2c = static_number.stage6c = true;
			// With stage2c and stage6c set, shokika resets money to 10800, zeroes the counts,
			// removes units and walls, and clears the wall cell [4, 1, 3].
			play.Run("frames 1\nclick shokika");
			Assert.Equal((10800, 0, 0, 0), (static_number.sikin, static_number.mikata_kazu_1, static_number.mikata_kazu_22, static_number.kabe_kazu_1));
			Assert.DoesNotContain(Engine.Objects, o => new[] { "mikata(Clone)", "kabe(Clone)", "tate(Clone)" }.Contains(o.name));
			Assert.Equal(0, Play.Get<game_control>("camera").kabejoukyou[4, 1, 3]);
			Assert.Contains("audio3: power36", Engine.TakeSounds());
			play.Run("lmb\nframes 31");
			Assert.Contains("level: intermission", play.Run("key Escape"));

			using BinaryReader r = new BinaryReader(File.OpenRead(Path.Combine(play.data, "ichi")));
			Assert.Equal((10790, 1, 0), (r.ReadInt32(), r.ReadInt32(), r.ReadInt32()));
			r.ReadDouble(); r.ReadDouble(); r.ReadDouble();
			Assert.Equal(2, r.ReadInt32());
			Assert.Equal((1, 1, 1, 1), (r.ReadInt32(), r.ReadInt32(), r.ReadInt32(), r.ReadInt32()));
			Assert.Equal((101, 4, 1, 3), (r.ReadInt32(), r.ReadInt32(), r.ReadInt32(), r.ReadInt32()));
		}

		[Fact]
		public void AStageLoadsTheSavedPlacementWithItsMoneyDoubled()
		{
			using Play play = Play.Battle(1, 3000, new[] { (1, 5.0, 1.0, 3.0), (1, 5.0, 1.0, 4.0), (0, 9.0, 1.0, 3.0) }, new[] { (105, 4, 1, 3), (1, 4, 1, 4) });
			// 3000 loads as 6000, while sikin_b keeps 3000. Only the two type 1 soldiers are
			// placed. Wall 105 counts in kabe_kazu_5 and marks its cell 1, while wall type 1
			// leaves its cell 0.
			Assert.Equal((6000, 3000, 2, 1), (static_number.sikin, static_number.sikin_b, static_number.mikata_kazu_1, static_number.kabe_kazu_5));
			Assert.Equal(2, Engine.Objects.Count(o => o.name == "mikata(Clone)"));
			Assert.Equal((1, 0), (Play.Get<game_control>("camera").kabejoukyou[4, 1, 3], Play.Get<game_control>("camera").kabejoukyou[4, 1, 4]));
			play.Run("frames 60");
			Assert.Equal(("資金:6000", "FPS:60"), (Play.Get<Text>("sikin").text, Play.Get<Text>("FPS").text));
			static_number.player_hp = 250;
			play.Run("frames 1");
			Assert.Equal(0.5f, Scale("player_hp2"));
		}
	}
}
