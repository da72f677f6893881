/*
 * Register maps the four level names to their builders, which Engine.LoadLevel calls after
 * clearing the scene; Battle builds its level with the same helpers. The helpers at the end do the
 * wiring: Thing places a world object with a uniform scale, Box and Body add a collider and a
 * rigidbody, Script adds a behaviour with placeholder assets, and Ui, Panel, Label, Buttons and
 * Slide make the UI objects. Buttons and sliders reach their scripts by method name, so a handler
 * string must match a method on the target script.
 */
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
	/// <summary>
	/// Builds each level's objects in code, in place of the engine's scene files: the names that the
	/// scripts find, with their tags, components, children and inspector values. Clips, sprites and
	/// materials are placeholders named after the inspector field that holds them. Panels start
	/// parked at y = -1000, as the scripts move them.
	/// </summary>
	public static class Levels
	{
		public static void Register()
		{
			// These names are the ones that Engine.LoadLevel and the host's first-level argument
			// accept.
			Engine.RegisterLevel("title", Title);
			Engine.RegisterLevel("intermission", Intermission);
			Engine.RegisterLevel("battle", Battle.Build);
			Engine.RegisterLevel("ending", Ending);
		}

		static void Title()
		{
			GameObject camera = new GameObject("camera");
			title_control title = Script<title_control>(camera);
			Sources(camera, 2);
			GameObject onryou = Panel("onryou");
			// Engine.Call finds the method by name and does nothing if the title script has none.
			Slide("bgmsl", onryou, () => Engine.Call(title, "bgm_change"));
			Slide("koukasl", onryou, () => Engine.Call(title, "kouka_change"));
			GameObject namae_folder = Panel("namae_folder");
			Ui("namae", namae_folder).AddComponent<InputField>();
			Buttons(title, namae_folder, "kettei");
			Label("name", null);
			Buttons(title, Panel("hajimeru_folder"), "hajimeru", "shuuryou");
			Panel("loading");
		}

		static void Intermission()
		{
			GameObject control = new GameObject("intermission_control");
			intermission_control script = Script<intermission_control>(control);
			Sources(control, 2);
			Sources(new GameObject("UIcamera"), 1);

			GameObject kaiwa = Panel("kaiwa");
			Label("serihu", kaiwa);
			Ui("face", kaiwa).AddComponent<Image>();
			GameObject menu = Panel("intermission");
			Buttons(script, menu, "story", "ranking", "main_game", "haiti", "jouhou", "save_r", "load", "title_modoru");
			Label("setumei", menu);

			GameObject story = Panel("story");
			Buttons(script, story, "chut", "stage1", "stage2", "stage3", "stage4", "stage5", "intermission");
			foreach (string stage in new[] { "stage6", "stage7" })
				Buttons(script, story, stage).name = stage;
			for (int i = 1; i <= 7; i++) Ui("stage" + i + "c", story).AddComponent<Image>().sprite = new Sprite("clear");
			Buttons(script, Panel("haiti"), "haiti_start", "intermission");
			GameObject main_game = Panel("main_game");
			// Typing in the level field calls level_txt_input on the intermission script, the same
			// way a slider calls its script.
			Ui("level", main_game).AddComponent<InputField>().onValueChange = () => Engine.Call(script, "level_txt_input");
			Label("level_txt", main_game);
			Buttons(script, main_game, "main_start", "intermission");
			GameObject ranking = Panel("ranking");
			Ui("text_folder", ranking);
			Label("nettoni", ranking, "connecting");
			Buttons(script, ranking, "intermission");
			// Parked at y -1000 like a panel, but through its local position.
			Label("text_moto", null).transform.localPosition = new Vector3(0, -1000, 0);
			GameObject jouhou = Panel("jouhou");
			foreach (int type in new[] { 1, 2, 3, 4, 5, 11, 12, 13, 14, 15, 21, 22, 23, 24, 25, 31, 32, 33, 34, 35 })
				Buttons(script, jouhou, "jouhou" + type);
			Buttons(script, jouhou, "intermission");
			Buttons(script, Panel("save"), "utusi_s", "intermission");
			Buttons(script, Panel("load"), "utusi_l", "intermission");
			foreach (string notice in new[] { "savesi", "loadsi" })
				Label(notice, null, notice == "savesi" ? "saved" : "loaded").transform.localPosition = new Vector3(-1200, -200, 0);
			Panel("loading");

			// The unit catalogue's preview: the unit and bullet templates and the shields it carries.
			GameObject mikata = new GameObject("mikata");
			mikata.transform.position = new Vector3(0, -50, 0);
			Script<mikata_mihon>(mikata);
			mikata.AddComponent<Renderer>();
			GameObject tama = new GameObject("mikata_tama");
			tama.transform.position = new Vector3(-10, -50, 0);
			tama.AddComponent<tama_mihon>();
			tama.AddComponent<Renderer>();
			tama.AddComponent<Rigidbody>().useGravity = false;
			Shields(-50);
		}

		/// <summary>
		/// The shield templates tate, kekkai and hansha and the healing field kaihuku with its child
		/// kaihuku2, parked side by side at height y. A shield is larger than its unit, so an enemy
		/// bullet meets the shield first; the healing field reaches the cells around its healer.
		/// </summary>
		internal static void Shields(float y)
		{
			// x is lowered before each use: tate sits at -65, kekkai at -70, hansha at -75 and
			// kaihuku at -80.
			float x = -60;
			foreach (string shield in new[] { "tate", "kekkai", "hansha" })
			{
				GameObject g = Thing(shield, shield, x -= 5, y, -40, 1.4f);
				Box(g, true);
				g.AddComponent<Renderer>();
			}
			GameObject kaihuku = Thing("kaihuku", "kaihuku", x - 5, y, -40);
			Script<kaihuku_control>(kaihuku);
			// kaihuku2 is made at the origin with scale 3, then attached and its local position
			// zeroed, so it sits on kaihuku and moves with it.
			GameObject kaihuku2 = Thing("kaihuku2", "kaihuku", 0, 0, 0, 3);
			kaihuku2.transform.SetParent(kaihuku.transform);
			kaihuku2.transform.localPosition = Vector3.zero;
			kaihuku2.AddComponent<kaihuku2_control>();
			Box(kaihuku2, true);
		}

		static void Ending()
		{
			GameObject camera = new GameObject("camera");
			Script<ending_control>(camera);
			Sources(camera, 1);
			Ui("roll", null, -400);
			Panel("thankyou");
			Ui("haikei", null).AddComponent<Image>().sprite = new Sprite("pic1");
		}

		// Helpers for building objects.

		internal static T Script<T>(GameObject g) where T : MonoBehaviour, new()
		{
			// During a level load the engine holds Awake back until the builder returns, so fields
			// set by the caller after this call are in place when Awake runs.
			T script = g.AddComponent<T>();
			// Only public instance fields of these three types are filled, each with a placeholder
			// named after its field; a field named hit would get an AudioClip called hit.
			foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public))
				if (f.FieldType == typeof(AudioClip)) f.SetValue(script, new AudioClip(f.Name));
				else if (f.FieldType == typeof(Sprite)) f.SetValue(script, new Sprite(f.Name));
				else if (f.FieldType == typeof(Material)) f.SetValue(script, new Material(f.Name));
			return script;
		}

		internal static void Sources(GameObject g, int count)
		{
			// 0.3 is also the value each slider starts at in Slide.
			for (int i = 0; i < count; i++) g.AddComponent<AudioSource>().volume = 0.3f;
		}

		internal static GameObject Ui(string name, GameObject parent, float y = 0)
		{
			// true gives the object a RectTransform, which the cast below needs.
			GameObject g = new GameObject(name, true);
			if (parent != null) g.transform.SetParent(parent.transform);
			((RectTransform)g.transform).anchoredPosition = new Vector2(0, y);
			return g;
		}

		internal static GameObject Panel(string name, GameObject parent = null) => Ui(name, parent, -1000);

		internal static GameObject Label(string name, GameObject parent, string text = "")
		{
			GameObject g = Ui(name, parent);
			g.AddComponent<Text>().text = text;
			return g;
		}

		internal static GameObject Buttons(MonoBehaviour target, GameObject parent, params string[] handlers)
		{
			// With no handlers, the result is null; otherwise it is the last button made.
			GameObject g = null;
			foreach (string handler in handlers)
			{
				// The object is named button_ plus its handler, while the host's click command
				// matches on the handler itself.
				g = Ui("button_" + handler, parent);
				Button button = g.AddComponent<Button>();
				button.target = target;
				button.handler = handler;
			}
			return g;
		}

		static void Slide(string name, GameObject parent, Action changed)
		{
			Slider slider = Ui(name, parent).AddComponent<Slider>();
			slider.value = 0.3f;
			slider.onValueChanged = changed;
		}

		internal static GameObject Thing(string name, string tag, float x, float y, float z, float scale = 1)
		{
			GameObject g = new GameObject(name) { tag = tag };
			g.transform.position = new Vector3(x, y, z);
			// The scale is uniform; Battle's Field sets a non-uniform scale afterwards.
			g.transform.localScale = new Vector3(scale, scale, scale);
			return g;
		}

		internal static Collider Box(GameObject g, bool trigger, float size = 1)
		{
			Collider c = g.AddComponent<Collider>();
			c.isTrigger = trigger;
			// A cube in local units, scaled with the object: Box(kaihuku2, true) under scale 3
			// covers three units a side.
			c.size = new Vector3(size, size, size);
			return c;
		}

		internal static Rigidbody Body(GameObject g, bool gravity)
		{
			Rigidbody body = g.AddComponent<Rigidbody>();
			body.useGravity = gravity;
			return body;
		}
	}
}
