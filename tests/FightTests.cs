/*
 * Builds fights in the placement editor with one soldier from the placement file and enemies
 * copied from the teki template, runs frames, and checks the results. It reads bullets, movement,
 * damage, removal and healing through component fields, object counts by name, static_number
 * counters and recorded sounds. Enemy sets the teki_control fields the tests vary and leaves the
 * rest at the template's values. The tests that loop over soldier or attack types open a fresh
 * Play for each one.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>Soldiers, enemies, bullets, blasts, shields, walls and the healer in the placement editor.</summary>
	public class FightTests
	{
		// The placement editor (stage -1, no enemies come) with one soldier of the type at (5, 1, 3).
		static Play Editor(int soldierType = 0)
		{
			// A soldier entry is its type and then x, y, z; with type 0 the placement file gets no
			// soldiers.
			Play play = Play.Battle(-1, soldiers: soldierType == 0 ? null : new[] { (soldierType, 5.0, 1.0, 3.0) });
			play.Run("frames 1");
			return play;
		}

		// An enemy made from the template as the stage scripts make them; type 0 stays where it is.
		static teki_control Enemy(float x, float y, float z, int shurui = 0, int kougeki = 0, int kankaku = 10, float maxHP = 100000)
		{
			// Copies the scene's teki object; the tuple below sets the given fields and fixes
			// iryoku at 100, tama_speed at 60 and idou_speed at 0.3.
			GameObject g = (GameObject)Object.Instantiate(Play.Find("teki"), new Vector3(x, y, z), Quaternion.identity);
			teki_control t = g.GetComponent<teki_control>();
			(t.teki_shurui, t.kougeki_shurui, t.kougeki_kankaku, t.maxHP, t.iryoku, t.tama_speed, t.idou_speed) = (shurui, kougeki, kankaku, maxHP, 100, 60, 0.3f);
			return t;
		}

		static GameObject[] Named(string name) => Engine.Objects.Where(o => o.name == name).ToArray();

		[Fact]
		public void EachSoldierTypeFiresItsPattern()
		{
			// Each entry gives a soldier type, the frames until its first shot (counted one frame
			// past), and the number of bullets in that shot; type 21 fires none.
			foreach ((int type, int delay, int count) in new[] { (1, 50, 1), (2, 65, 3), (3, 80, 5), (4, 100, 9), (5, 10, 1), (11, 60, 1), (12, 90, 1), (13, 90, 1), (14, 100, 3), (15, 120, 5), (21, 300, 0), (31, 100, 1), (32, 100, 1), (33, 150, 1), (34, 150, 3), (35, 250, 1) })
			{
				using Play play = Editor(type);
				teki_control enemy = Enemy(12, 2, 4);
				play.Run("frames " + (delay + 1));
				GameObject[] bullets = Named("mikata_tama(Clone)");
				Assert.True(count == bullets.Length, type + " fired " + bullets.Length);
				if (count == 0) continue;
				tama_control b = bullets[0].GetComponent<tama_control>();
				Vector3 v = b.rigidbody.velocity;
				// Types 13 to 15 fire yuudou bullets and types 31 to 34 fire bakuha ones; only 32
				// sets jigen, only 35 sets bakuha2, and only 33 and 34 use gravity.
				Assert.Equal(type == 13 || type == 14 || type == 15, b.yuudou);
				Assert.Equal(type == 31 || type == 32 || type == 33 || type == 34, b.bakuha);
				Assert.Equal((type == 32, type == 35, type == 33 || type == 34), (b.jigen, b.bakuha2, b.rigidbody.useGravity));
				Vector3 aim = enemy.transform.position - Play.Find("mikata(Clone)").transform.position;
				// Types 11 to 13 shoot straight at the enemy, so the unit vectors of aim and
				// velocity differ by less than 0.01; type 33 is lobbed, rising more than three
				// times as fast as it moves forward.
				if (type >= 11 && type <= 13) Assert.True((aim / aim.magnitude - v / v.magnitude).magnitude < 0.01f);
				else if (type == 33) Assert.True(v.y > 3 * v.x && v.x > 0);
			}
		}

		[Fact]
		public void BulletsAndBlastsTakeDefenceFromHpWithAMinimumOfOne()
		{
			using Play play = Editor(1);
			// The type 1 soldier at (5, 1, 3) hits the enemy at (9, 1, 3) once in 90 frames, and
			// with def1 20 and def2 10 that hit takes 70. With def2 at 1000, the next hit, 50
			// frames later by the firing table, takes the minimum of 1.
			teki_control armoured = Enemy(9, 1, 3);
			(armoured.def1, armoured.def2) = (20, 10);
			play.Run("frames 90");
			Assert.Equal(100000 - 70, armoured.HP);
			armoured.def2 = 1000;
			play.Run("frames 51");
			Assert.Equal(100000 - 71, armoured.HP);

			using Play blast = Editor(31);
			teki_control enemy = Enemy(12, 1, 3);
			// A kabe_1 wall is placed at (11, 1, 4) in front of the player; the type 31 blast near
			// the enemy at (12, 1, 3) takes 150 both from the enemy and from the 200-HP wall.
			blast.Run("click kabe_ichiran_hyouji\nclick kabe_1\nframes 31\nhold w 1");
			Play.Find("player").transform.position = new Vector3(11, 1, 3);
			blast.Run("frames 1\nlmb\nframes 150");
			kabe_control wall = Play.Get<kabe_control>("kabe(Clone)");
			Assert.Equal((100000 - 150, 200 - 150), (enemy.HP, wall.HP));
			Assert.Contains("audio2: bom17_c", Engine.TakeSounds());

			using Play big = Editor(35);
			// The type 35 blast grows to scale 8 on every axis.
			Enemy(9, 1, 3);
			big.Run("frames 275");
			Assert.Equal(new Vector3(8, 8, 8), Play.Find("bakuhatu(Clone)").transform.localScale);
		}
	
		[Fact]
		public void EnemiesMoveByTypeAndTurnAtTheFieldsEdges()
		{
			using Play play = Editor();
			// Types 4 to 6 start at height 3 at x = 16, 20 and 24; the rest start at (24, 1, type
			// % 6), so types 1 and 7 both start at z = 1.
			teki_control[] enemies = Enumerable.Range(1, 8).Select(type => type >= 4 && type <= 6 ? Enemy(16 + 4 * (type - 4), 3, 3, type) : Enemy(24, 1, type % 6, type)).ToArray();
			foreach (teki_control t in enemies) t.idou_speed = 0.5f;
			Vector3[] start = enemies.Select(t => t.transform.position).ToArray();
			play.Run("frames 60");
			Vector3[] early = enemies.Select(t => t.rigidbody.velocity).ToArray();
			// After 60 frames every enemy heads toward -x: type 1 moves along x only, type 2 also
			// in z, type 3 also in y, and type 7 in both.
			Assert.All(enemies, t => Assert.True(t.rigidbody.velocity.x < 0));
			Assert.Equal((0f, 0f), (early[0].y, early[0].z));
			Assert.True(early[1].z != 0 && early[1].y == 0 && early[2].y != 0 && early[2].z == 0 && early[6].y != 0 && early[6].z != 0);
			// By 400 frames types 4, 5 and 6 have reversed a y or z component, and every enemy
			// stays between heights 0.9 and 5.1.
			play.Run("frames 340");
			Assert.True(early[3].z * enemies[3].rigidbody.velocity.z < 0, "type 4 turns at a side");
			Assert.True(early[4].y * enemies[4].rigidbody.velocity.y < 0, "type 5 turns at the floor or ceiling");
			Assert.True(early[5].y * enemies[5].rigidbody.velocity.y < 0 || early[5].z * enemies[5].rigidbody.velocity.z < 0, "type 6 turns");
			Assert.All(enemies, t => Assert.InRange(t.transform.position.y, 0.9f, 5.1f));
		}

		[Fact]
		public void EnemiesFireByAttackType()
		{
			// Each entry gives an attack type, the frames run, and the least and most enemy
			// bullets present afterwards; attack 0 fires nothing in 30 frames.
			foreach ((int kougeki, int frames, int least, int most) in new[] { (0, 30, 0, 0), (1, 11, 1, 1), (2, 11, 3, 3), (3, 11, 3, 3), (4, 22, 0, 4), (5, 12, 2, 2) })
			{
				using Play play = Editor();
				Enemy(20, 3, 3, 0, kougeki);
				play.Run("frames " + frames);
				Assert.InRange(Named("teki_tama(Clone)").Length, least, most);
			}
		}

		[Fact]
		public void EnemyBulletsHurtSoldiersWallsAndPlayerAndShieldsBlockWeakenOrReflect()
		{
			// Shield soldiers 21 to 24 at (5, 1, 3) face an attack 1 enemy at (8, 1, 3), with
			// their HP raised to 100000 so that they last the 900 frames.
			foreach (int type in new[] { 21, 22, 23, 24 })
			{
				using Play play = Editor(type);
				teki_control enemy = Enemy(8, 1, 3, 0, 1);
				mikata_control soldier = Play.Get<mikata_control>("mikata(Clone)");
				soldier.mikata_maxHP = soldier.mikata_HP = 100000;
				play.Run("frames 900");
				string[] sounds = Engine.TakeSounds().ToArray();
				// Every hit05 sound counts as a hit, but each 100 HP the enemy has lost marks a
				// hit on the enemy itself, so those are subtracted to leave the hits on the
				// soldier.
				int hits = sounds.Count(x => x == "audio2: hit05") - (int)((enemy.maxHP - enemy.HP) / 100);
				Assert.True(hits > 5);
				// Each hit costs the soldier 30 with type 21, 60 with type 23 and 100 otherwise.
				// Only type 22 blocks (crash11), for 20 to 60 percent of shots, and only type 24
				// reflects (byoro05), for 10 to 50 percent, hurting the enemy.
				float loss = type == 21 ? 30 : type == 23 ? 60 : 100;
				Assert.Equal(hits * loss, soldier.mikata_maxHP - soldier.mikata_HP, 1);
				int blocked = sounds.Count(x => x == "audio2: crash11"), reflected = sounds.Count(x => x == "audio2: byoro05");
				Assert.Equal(type == 22, blocked > 0);
				Assert.Equal(type == 24, reflected > 0 && enemy.HP < enemy.maxHP);
				if (type == 22) Assert.InRange(blocked / (float)(blocked + hits), 0.2f, 0.6f);
				if (type == 24) Assert.InRange(reflected / (float)(reflected + hits), 0.1f, 0.5f);
			}

			using Play field = Editor();
			// The kabe_5 wall goes at (4, 1, 3), and the enemy at (7, 1, 3) wears it down in steps
			// of 100 below its 20000. The player, moved to (3, 1, 1) with an enemy at (5, 1, 1),
			// loses HP in the same steps.
			field.Run("click kabe_ichiran_hyouji\nclick kabe_5\nlmb\nframes 31");
			Enemy(7, 1, 3, 0, 1);
			field.Run("frames 300");
			Assert.Equal(0, Play.Get<kabe_control>("kabe(Clone)").HP % 100);
			Assert.True(Play.Get<kabe_control>("kabe(Clone)").HP < 20000);
			Play.Find("player").transform.position = new Vector3(3, 1, 1);
			Enemy(5, 1, 1, 0, 1);
			field.Run("frames 200");
			Assert.True(static_number.player_hp < 500 && static_number.player_hp % 100 == 0);
		}

		[Fact]
		public void AtNoHpEnemiesSoldiersAndWallsGoWithTheirBarsAndCounts()
		{
			using Play play = Editor(22);
			teki_control weak = Enemy(15, 2, 3, 0, 0, 10, 100);
			play.Run("frames 2");
			GameObject bar = weak.HP_bar_ob;
			Assert.Equal(Play.Find("HP_folder").transform, bar.transform.parent);
			Vector3 screen = Play.Get<Camera>("camera").WorldToScreenPoint(weak.transform.position);
			// The bar's anchored position is the enemy's screen point measured from the centre
			// (512, 384), lowered by 75 × 7.5 / depth, which is 37.5 pixels at depth 15; both
			// sides are compared as two-decimal text.
			Assert.Equal(new Vector2(screen.x - 512, screen.y - 384 - 75 * 7.5f / screen.z).ToString(), ((RectTransform)bar.transform).anchoredPosition.ToString());
			weak.HP = 40;
			play.Run("frames 1");
			// The green child's x scale is HP over maxHP: 40 / 100 = 0.4.
			Assert.Equal(0.4f, bar.transform.FindChild("HP_midori").localScale.x);
			int tekiKazu = static_number.teki_kazu, enemyKazu = static_number.enemy_kazu;
			weak.HP = 0;
			play.Run("frames 1");
			// The == null checks pass for destroyed objects, so the enemy and its bar are gone
			// after one frame at 0 HP, and teki_kazu and enemy_kazu each drop by one.
			Assert.True(weak == null && bar == null);
			Assert.Equal((tekiKazu - 1, enemyKazu - 1), (static_number.teki_kazu, static_number.enemy_kazu));

			mikata_control soldier = Play.Get<mikata_control>("mikata(Clone)");
			(GameObject shield, GameObject soldierBar) = (soldier.tate_ob, soldier.HP_bar_ob);
			Assert.Equal(1, static_number.mikata_kazu_22);
			soldier.mikata_HP = 0;
			play.Run("frames 1");
			// At 0 HP the soldier goes with its shield and bar, and mikata_kazu_22 returns to 0.
			Assert.True(soldier == null && shield == null && soldierBar == null);
			Assert.Equal(0, static_number.mikata_kazu_22);
		}

		[Fact]
		public void WallTypesTakeTheirHpAndADestroyedWallFreesItsCell()
		{
			using Play play = Editor();
			play.Run("click kabe_ichiran_hyouji");
			for (int i = 1; i <= 5; i++)
			{
				// Wall type i is placed from (3 + i, 1, 2) facing +z, onto (3 + i, 1, 3).
				play.Run("click kabe_" + i + "\nframes 31\nhold w 1");
				Play.Find("player").transform.position = new Vector3(3 + i, 1, 2);
				play.Run("frames 2\nlmb\nframes 1");
			}
			kabe_control[] walls = Named("kabe(Clone)").Select(o => o.GetComponent<kabe_control>()).OrderBy(k => k.ichi_x).ToArray();
			Assert.Equal(new[] { "kusa", "tuti", "wood", "isi", "tetu" }, walls.Select(k => k.renderer.material.name));
			Assert.Equal(new float[] { 200, 1000, 3000, 8000, 20000 }, walls.Select(k => k.HP));
			// walls[2] is the kabe_3 wall at x = 6; at 0 HP it frees grid cell [6, 1, 3],
			// kabe_kazu_3 returns to 0 and four walls remain.
			walls[2].HP = 0;
			play.Run("frames 1");
			Assert.Equal((0, 0), (Play.Get<game_control>("camera").kabejoukyou[6, 1, 3], static_number.kabe_kazu_3));
			Assert.Equal(4, Named("kabe(Clone)").Length);
		}

		[Fact]
		public void HealerHealsTheSoldiersAroundItUpToTheirMax()
		{
			using Play play = Editor(25);
			// The type 25 healer stands at (5, 1, 3); one_way soldiers go to (6, 1, 3) and (8, 1,
			// 3), placed from x = 6 and x = 8 facing +z.
			play.Run("click tama_ichiran_hyouji\nclick one_way\nframes 31\nhold w 1");
			Play.Find("player").transform.position = new Vector3(6, 1, 2);
			play.Run("frames 2\nlmb\nframes 31\nhold w 1");
			Play.Find("player").transform.position = new Vector3(8, 1, 2);
			play.Run("frames 2\nlmb\nframes 2");
			mikata_control[] soldiers = Named("mikata(Clone)").Select(o => o.GetComponent<mikata_control>()).OrderBy(m => m.transform.position.x).ToArray();
			(mikata_control healer, mikata_control near, mikata_control far) = (soldiers[0], soldiers[1], soldiers[2]);
			(near.mikata_HP, far.mikata_HP, healer.mikata_HP) = (100, 100, 490);
			// In 250 frames the soldier at x = 6 gains 25 while the one at x = 8 gains nothing,
			// and the healer's own 490 stops at 500; 121 more frames give a second 25 and the
			// power35 sound.
			play.Run("frames 250");
			Assert.Equal((125f, 100f, 500f), (near.mikata_HP, far.mikata_HP, healer.mikata_HP));
			play.Run("frames 121");
			Assert.Equal(150f, near.mikata_HP);
			Assert.Contains("audio2: power35", Engine.TakeSounds());
		}
	}
}
