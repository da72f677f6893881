/*
 * Plays the intermission level: the story that first leads to it from the title, its menu panels,
 * catalogue, level field, stage buttons and placement backup. Panels are checked by anchored y,
 * with 0 for the one on view and -1000 for those moved away.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
	public class IntermissionTests
	{
		static float Y(string name) => Play.Get<RectTransform>(name).anchoredPosition.y;

		// A later visit: the story was seen, so the menu shows at once.
		static Play Visit()
		{
			Play play = new Play("intermission");
			// Set after the constructor, whose Restart puts every static_number field back to its
			// initial value, and before the first frame, so the level starts with the story
			// already seen.
			static_number.kaiwa1 = true;
			play.Run("frames 1");
			return play;
		}

		[Fact]
		public void FirstVisitTellsTheStoryOneLinePerClickThenShowsTheMenu()
		{
			using Play play = new Play("title");
			play.Run("frames 1\ntype namae alice\nclick kettei\nclick hajimeru\nframes 1");
			Text serihu = Play.Get<Text>("serihu");
			Assert.StartsWith("あれ", serihu.text);
			Assert.Equal(0, Y("kaiwa"));
			// One click moves to the next line. The text is still on that line after the button is
			// held for 30 frames, so holding does not step further.
			play.Run("lmb\nframes 1\nhold mouse0 30");
			Assert.StartsWith("え？", serihu.text);
			play.Run(string.Concat(Enumerable.Repeat("lmb\nframes 1\n", 11)));
			Assert.Equal((-1000f, 0f), (Y("kaiwa"), Y("intermission")));
			Assert.StartsWith("ただ真っ直ぐに", Play.Get<Text>("setumei").text);
			Assert.Equal(1, Play.Get<mikata_mihon>("mikata(Clone)").mikata_shurui);
			// Cleared in memory and read back from the sys file, so the true value shows the end
			// of the story saved it.
			static_number.kaiwa1 = false;
			save.sys_load();
			Assert.True(static_number.kaiwa1);

			// Same save folder, so the saved flag skips the story.
			play.Restart("title");
			play.Run("frames 1\nclick hajimeru\nframes 1");
			Assert.Equal((-1000f, 0f), (Y("kaiwa"), Y("intermission")));
		}

		[Fact]
		public void MenuButtonsShowTheirPanelsAndReturn()
		{
			using Play play = Visit();
			foreach ((string button, string panel) in new[] { ("story", "story"), ("ranking", "ranking"), ("main_game", "main_game"), ("haiti", "haiti"), ("jouhou", "jouhou"), ("save_r", "save"), ("load", "load") })
			{
				// Drained here so the assertion after the click sees only that click's sound.
				Engine.TakeSounds();
				play.Run("click " + button);
				Assert.Equal((0f, -1000f), (Y(panel), Y("intermission")));
				Assert.Equal(new[] { "intermission_control: cursor15_a" }, Engine.TakeSounds());
				play.Run("click intermission");
				Assert.Equal((-1000f, 0f), (Y(panel), Y("intermission")));
				Assert.Equal(new[] { "intermission_control: cursor20" }, Engine.TakeSounds());
			}
			Assert.Contains("level: title", play.Run("click title_modoru"));
		}

		[Fact]
		public void CatalogueDescribesEachTypeWithAPreviewThatFiresItsBullets()
		{
			using Play play = Visit();
			foreach (int type in new[] { 1, 2, 3, 4, 5, 11, 12, 13, 14, 15, 21, 22, 23, 24, 25, 31, 32, 33, 34, 35 })
			{
				play.Run("click jouhou\nclick jouhou" + type + "\nframes 252");
				Assert.Contains("コスト", Play.Get<Text>("setumei").text);
				GameObject unit = Play.Find("mikata(Clone)");
				// Types 1 to 5 use named materials and the others use mat plus the number: type 3
				// gives five_way, and type 24 gives mat24.
				Assert.Equal(type <= 5 ? new[] { "one_way", "three_way", "five_way", "nine_way", "rensha" }[type - 1] : "mat" + type, unit.renderer.material.name);
				string[] bullets = Engine.Objects.Where(o => o.name == "mikata_tama(Clone)").Select(o => o.renderer.material?.name + " " + o.GetComponent<tama_mihon>().tama_iryoku).ToArray();
				// Types whose tens digit is not 2 must have fired a bullet named tama_ plus the
				// type, with the unit's iryoku. Type 21 checks nothing, and 22 to 25 need a tate,
				// kekkai, hansha or kaihuku clone at the unit's position, with 24 giving hansha.
				if (type / 10 != 2) Assert.Contains("tama_" + type + " " + unit.GetComponent<mikata_mihon>().iryoku, bullets);
				else if (type > 21) Assert.Equal(unit.transform.position, Play.Find(new[] { "tate", "kekkai", "hansha", "kaihuku" }[type - 22] + "(Clone)").transform.position);
			}
		}

		[Fact]
		public void LevelFieldIsClampedAndStartsLevelMode()
		{
			using Play play = Visit();
			InputField level = Play.Get<InputField>("level");
			// Typed text and what the field keeps: above 999 clamps to 999, zero or negative
			// becomes 1, and non-numbers and empty become empty. level_txt follows with a Level:
			// prefix.
			foreach ((string typed, string kept) in new[] { ("1500", "999"), ("abc", ""), ("0", "1"), ("-5", "1"), ("", "") })
			{
				play.Run("type level " + typed);
				Assert.Equal((kept, "Level:" + kept), (level.text, Play.Get<Text>("level_txt").text));
			}
			play.Run("click main_game\nclick main_start");
			Assert.Equal("intermission", Application.loadedLevelName);
			Assert.Equal(1, static_number.level);
			Assert.Contains("level: battle", play.Run("type level 25\nclick main_start"));
			Assert.Equal((25, 100), (static_number.level, static_number.stage));
		}

		[Fact]
		public void StageSelectUnlocksWithClearedStages()
		{
			using (Play locked = Visit())
			{
				Assert.All(new[] { "stage1c", "stage5c", "stage6c", "stage7c", "stage6", "stage7" }, name => Assert.Null(Play.Find(name)));
				locked.Restart("intermission");
				// With stages 1 to 5 cleared, stage5c and stage6 appear, but stage7 stays absent
				// while stage6c is false.
				static_number.kaiwa1 = static_number.stage1c = static_number.stage2c = static_number.stage3c = static_number.stage4c = static_number.stage5c = true;
				locked.Run("frames 1");
				Assert.NotNull(Play.Find("stage5c"));
				Assert.NotNull(Play.Find("stage6"));
				Assert.Null(Play.Find("stage7"));
			}
			// Panel, button and the stage it sets: chut sets 0, haiti_start sets -1, and stageN
			// sets N. stage1c to stage6c are all set, so stage7 is on view.
			foreach ((string panel, string button, int stage) in new[] { ("story", "chut", 0), ("haiti", "haiti_start", -1), ("story", "stage1", 1), ("story", "stage5", 5), ("story", "stage6", 6), ("story", "stage7", 7) })
			{
				using Play play = new Play("intermission");
				static_number.kaiwa1 = static_number.stage1c = static_number.stage2c = static_number.stage3c = static_number.stage4c = static_number.stage5c = static_number.stage6c = true;
				Assert.Contains("level: battle", play.Run("frames 1\nclick " + panel + "\nclick " + button));
				Assert.Equal(stage, static_number.stage);
			}
		}

		[Fact]
		public void PlacementBackupCopiesIchiBothWays()
		{
			using Play play = Visit();
			// The ichi file exists once Visit returns; its first byte is changed so the copy can
			// be told apart.
			byte[] placed = File.ReadAllBytes(Path.Combine(play.data, "ichi"));
			placed[0] = 7;
			File.WriteAllBytes(Path.Combine(play.data, "ichi"), placed);
			play.Run("click save_r\nclick utusi_s");
			Assert.Equal(placed, File.ReadAllBytes(Path.Combine(play.data, "ichi2")));
			// The notice sits at (-200, -200) for 88 more frames and moves to x = -1200 on the
			// 89th.
			Assert.Equal(new Vector3(-200, -200, 0), Play.Get<RectTransform>("savesi").localPosition);
			play.Run("frames 88");
			Assert.Equal(-200, Play.Get<RectTransform>("savesi").localPosition.x);
			play.Run("frames 1");
			Assert.Equal(-1200, Play.Get<RectTransform>("savesi").localPosition.x);

			placed[0] = 9;
			File.WriteAllBytes(Path.Combine(play.data, "ichi2"), placed);
			play.Run("click intermission\nclick load\nclick utusi_l");
			Assert.Equal(placed, File.ReadAllBytes(Path.Combine(play.data, "ichi")));
			Assert.Equal(-200, Play.Get<RectTransform>("loadsi").localPosition.x);
		}
	}
}
