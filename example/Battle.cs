using UnityEngine;
using UnityEngine.UI;
using static Example.Levels;

namespace Example
{
	/// <summary>
	/// The battle level: the field over the cells (x 1-19, y 1-5, z 1-5), the player, the removal
	/// tool, the templates that the scripts copy, each parked on its own spot, and the HUD.
	/// </summary>
	static class Battle
	{
		internal static void Build()
		{
			// The removal tool, parked below the field until a right click moves it onto a cell.
			GameObject remover = Thing("remove_target", "Untagged", 0, -100, 0);
			remover.AddComponent<remove>();
			Body(remover, false);
			Box(remover, true, 0.5f);
			GameObject camera = Thing("camera", "Untagged", 10, 12, -15);
			camera.AddComponent<Camera>();
			game_control control = Script<game_control>(camera);
			game_sinkou sinkou = Script<game_sinkou>(camera);
			Script<Findgameobject>(camera);

			// The field: floor top at y 0.5, goal across the end near x 0, ceiling above y 5.5,
			// side walls beside z 1 and z 5; thick, so that a crowd pushed against them stays in.
			Field("yuka", "yuka", 12, -4.5f, 3, 30, 10, 27);
			Field("goal", "goal", -0.5f, 3, 3, 1, 6, 6);
			Field("tenjou", "shougai_ue", 12, 10.5f, 3, 30, 10, 27);
			Field("hidari", "shougai_hidari", 12, 3, -4.5f, 30, 5, 10);
			Field("migi", "shougai_migi", 12, 3, 10.5f, 30, 5, 10);

			GameObject player = Thing("player", "Player", 3, 1, 3);
			Script<player_control>(player);
			Body(player, true);
			Box(player, false).size = new Vector3(0.6f, 1, 0.6f);
			GameObject player2 = Thing("player2", "Untagged", 3, 1, 3);
			player2.transform.SetParent(player.transform);
			player2.AddComponent<Animator>();
			Thing("targetcube", "Untagged", 0, -2, 0);

			// Templates. Enemies, units and blocks are 0.9 wide so neighbours on the grid do not touch.
			GameObject teki = Thing("teki", "teki", 40, 50, 3);
			teki_control enemy = Script<teki_control>(teki);
			enemy.teki_shurui = 0;
			Body(teki, false);
			Box(teki, false, 0.9f);
			teki.AddComponent<Renderer>();
			GameObject kao = Thing("kao", "Untagged", 40.3f, 50.2f, 3, 0.3f);
			kao.transform.SetParent(teki.transform);
			kao.AddComponent<Renderer>();

			Box(Thing("mikata_dai", "Untagged", -20, 50, 3), false);
			GameObject mikata = Thing("mikata", "mikata", -20, 51, 3);
			Script<mikata_control>(mikata);
			Body(mikata, true);
			Box(mikata, false, 0.9f);
			mikata.AddComponent<Renderer>();

			GameObject kabe = Thing("kabe", "kabe", -20, 50, 10);
			Script<kabe_control>(kabe);
			Box(kabe, false);
			kabe.AddComponent<Renderer>();

			GameObject tama = Thing("mikata_tama", "Untagged", -20, 50, -20, 0.3f);
			tama.AddComponent<tama_control>();
			Body(tama, false);
			Box(tama, true);
			tama.AddComponent<Renderer>();
			GameObject tekiTama = Thing("teki_tama", "Untagged", -5, 50, -20, 0.3f);
			tekiTama.AddComponent<tama_control_teki>();
			Body(tekiTama, false);
			Box(tekiTama, true);
			tekiTama.AddComponent<Renderer>();

			GameObject bakuhatu = Thing("bakuhatu", "Untagged", -30, 50, -30, 3);
			bakuhatu.AddComponent<bakuhatu_control>().ichi = bakuhatu.transform.position;
			Body(bakuhatu, false);
			Box(bakuhatu, true);
			float z = -60;
			foreach (string effect in new[] { "Explosion04b", "Explosion04b2", "hikari" })
				Thing(effect, "Untagged", -40, 50, z -= 5).AddComponent<easy_control>();
			Shields(50);

			GameObject hp = Ui("HP_kuro", null, -1000);
			Ui("HP_midori", hp);
			Ui("HP_folder", null);
			for (int i = 1; i <= 3; i++) Sources(new GameObject("audio" + i), 1);

			// The HUD and panels.
			Label("sikin", null);
			Label("FPS", null);
			Label("window_moji", null);
			Ui("defence_gage2", null);
			Ui("player_hp2", null);
			Label("level", null);
			Label("enemy", null, "enemy");
			Ui("enemy_gage2", Ui("enemy_gage1", null));
			Buttons(control, null, "tama_ichiran_hyouji", "yuudou_ichiran_hyouji", "bougyo_ichiran_hyouji", "bakuha_ichiran_hyouji", "kabe_ichiran_hyouji");
			Buttons(control, Panel("tama_ichiran"), "one_way", "three_way", "five_way", "nine_way", "rensha");
			Buttons(control, Panel("yuudou_ichiran"), "nerai", "snipe", "yuudou", "yuudou_3way", "yuudou_bakugeki");
			Buttons(control, Panel("bougyo_ichiran"), "taikyuu", "tate", "sakusei_shurui_23", "sakusei_shurui_24", "sakusei_shurui_25");
			Buttons(control, Panel("bakuha_ichiran"), "sakusei_shurui_31", "sakusei_shurui_32", "sakusei_shurui_33", "sakusei_shurui_34", "sakusei_shurui_35");
			Buttons(control, Panel("kabe_ichiran"), "kabe_1", "kabe_2", "kabe_3", "kabe_4", "kabe_5");
			Buttons(sinkou, Ui("haiti_menu", null), "shokika");
			GameObject msgs = Panel("msgs");
			Label("message", msgs);
			Ui("face", msgs).AddComponent<Image>();
			Panel("kuro");
			Panel("shouri");
			Panel("haiboku");
			Panel("loading");
		}

		static void Field(string name, string tag, float x, float y, float z, float sx, float sy, float sz)
		{
			GameObject g = Thing(name, tag, x, y, z);
			g.transform.localScale = new Vector3(sx, sy, sz);
			Box(g, false);
		}
	}
}
