/*
 * Drives the game from text instead of a window: Main, or a test, calls Start to seed the save
 * folder, register the levels and load the first one, then Run feeds each input line to Execute
 * until input ends, "quit" is read or the engine asks to quit. Each command sets input state
 * through Engine and then advances frames with Frames. After every frame, NoteLevel prints the
 * level name whenever it has changed. The show command prints the matching objects and then drains
 * the engine's sound log.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
	/// <summary>
	/// The host's loop: prepares the save folder, loads a level and plays typed commands, one a line.
	/// </summary>
	public static class Host
	{
		/// <summary>
		/// Every message of the host goes here; Start replaces it with the writer it is given.
		/// </summary>
		static TextWriter output = Console.Out;
		/// <summary>
		/// The level name NoteLevel printed last; null makes its next call print whatever is
		/// loaded.
		/// </summary>
		static string level;

		public static int Main(string[] args)
		{
			// The first argument names the level to load, "title" when there is none.
			Start(Path.Combine(AppContext.BaseDirectory, "Data"), args.Length > 0 ? args[0] : "title", Console.Out);
			Run(Console.In);
			return 0;
		}

		/// <summary>Copies the shipped save files that are missing, registers the levels and loads one.</summary>
		public static void Start(string dataPath, string firstLevel, TextWriter writer)
		{
			output = writer;
			Engine.output = writer;
			Directory.CreateDirectory(dataPath);
			// Only files absent from the save folder are copied, so saves already there are never
			// overwritten by the shipped ones.
			foreach (string file in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "data")))
			{
				string target = Path.Combine(dataPath, Path.GetFileName(file));
				if (!File.Exists(target)) File.Copy(file, target);
			}
			Application.dataPath = dataPath;
			Levels.Register();
			Engine.LoadLevel(firstLevel);
			// Cleared so the first level is always printed, even when Start runs again with the
			// same level name.
			level = null;
			NoteLevel();
		}

		public static void Run(TextReader input)
		{
			string line;
			while ((line = input.ReadLine()) != null && Execute(line)) { }
		}

		/// <summary>Plays one command; false once the game has ended.</summary>
		public static bool Execute(string line)
		{
			// At most three words: the third keeps its spaces, so "type namae two words" gives
			// word[2] = "two words".
			string[] word = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
			// Blank lines and lines starting with # do nothing and keep the loop going.
			if (word.Length == 0 || word[0].StartsWith("#")) return true;
			// A bad number, a missing word or an unknown key name prints "cannot read" instead of
			// stopping the loop.
			try { Play(word); }
			catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
			{
				output.WriteLine("cannot read: " + line.Trim());
			}
			// Checked even after a line that could not be read, so a failed "quit ..." still ends
			// the loop.
			return word[0] != "quit" && !Engine.QuitRequested;
		}

		static void Play(string[] word)
		{
			switch (word[0])
			{
				case "quit": break;
				case "frames": Frames(int.Parse(word[1])); break;
				case "click":
					// Several buttons can share a handler, such as "intermission" on every panel,
					// so only a live one whose panels are all on screen is taken.
					Button button = Engine.Objects.Select(o => o.GetComponent<Button>()).FirstOrDefault(b => b != null && b.handler == word[1] && OnScreen(b.transform));
					if (button == null) output.WriteLine("no button on screen calls " + word[1]);
					else { button.Press(); Frames(1); }
					break;
				case "type":
					InputField field = GameObject.Find(word[1])?.GetComponent<InputField>();
					if (field == null) { output.WriteLine("no input field " + word[1]); break; }
					// With no text given, the field is cleared.
					field.text = word.Length > 2 ? word[2] : "";
					field.onValueChange?.Invoke();
					Frames(1);
					break;
				case "slide":
					Slider slider = GameObject.Find(word[1])?.GetComponent<Slider>();
					if (slider == null) { output.WriteLine("no slider " + word[1]); break; }
					slider.value = Number(word[2]);
					slider.onValueChanged?.Invoke();
					Frames(1);
					break;
				case "key": Hold(word[1], 1); break;
				case "hold": Hold(word[1], int.Parse(word[2])); break;
				// Only moves the pointer; no frame passes.
				case "mouse": Input.mousePosition = new Vector3(Number(word[1]), Number(word[2]), 0); break;
				case "lmb": Hold("mouse0", 1); break;
				case "rmb": Hold("mouse1", 1); break;
				case "wheel": Engine.SetAxis("Mouse ScrollWheel", Number(word[1])); Frames(1); break;
				case "look":
					Engine.SetAxis("Mouse X", Number(word[1]));
					Engine.SetAxis("Mouse Y", Number(word[2]));
					Frames(1);
					break;
				case "show": Show(word.Length > 1 ? word[1] : ""); break;
				default: output.WriteLine("unknown command: " + word[0]); break;
			}
		}

		static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

		// A button works only while no panel above it is parked off screen.
		static bool OnScreen(Transform t)
		{
			// Walks up to the root, so a button inside a parked panel counts as hidden too.
			for (; t != null; t = t.parent)
				if (t is RectTransform r && (r.anchoredPosition.y <= -1000 || r.anchoredPosition.x <= -1200)) return false;
			return true;
		}

		static void Frames(int count)
		{
			// Stops early once the game asks to quit.
			for (int i = 0; i < count && !Engine.QuitRequested; i++)
			{
				Engine.Step();
				// A level load happens at the end of Step, so the name is checked after every
				// frame.
				NoteLevel();
			}
		}

		static void NoteLevel()
		{
			if (level == Application.loadedLevelName) return;
			level = Application.loadedLevelName;
			output.WriteLine("level: " + level);
		}

		// Keys w/a/s/d and the mouse buttons stay held for the frames; other keys go down once.
		static void Hold(string key, int count)
		{
			int mouse = key == "mouse0" ? 0 : key == "mouse1" ? 1 : -1;
			// Single characters such as w are held through SetKey; longer names must be KeyCode
			// names and are pressed once.
			bool letter = key.Length == 1;
			for (int i = 0; i < count && !Engine.QuitRequested; i++)
			{
				// The down flag is set only on the first frame, so "hold mouse0 5" reads as one
				// click held for five frames.
				if (mouse >= 0) Engine.SetMouseButton(mouse, true, i == 0);
				else if (letter) Engine.SetKey(key, true);
				else if (i == 0) Engine.PressKey(Enum.Parse<KeyCode>(key));
				Frames(1);
			}
			// Released after the loop, so the key or button is up again on the next frame.
			if (mouse >= 0) Engine.SetMouseButton(mouse, false, false);
			else if (letter) Engine.SetKey(key, false);
		}

		static void Show(string prefix)
		{
			foreach (GameObject o in Engine.Objects.Where(o => o.name.StartsWith(prefix)))
			{
				List<string> parts = new List<string> { o.name };
				if (o.tag != "Untagged") parts.Add("[" + o.tag + "]");
				// UI objects report their anchored position, world objects their world position.
				parts.Add(o.transform is RectTransform r ? "at " + r.anchoredPosition : "at " + o.transform.position);
				if (o.transform.localScale.x != 1 || o.transform.localScale.y != 1 || o.transform.localScale.z != 1) parts.Add("scale " + o.transform.localScale);
				// Newlines are escaped so each object stays on one output line.
				if (o.GetComponent<Text>() is Text text) parts.Add("text \"" + text.text.Replace("\n", "\\n") + "\"" + (text.color.Equals(Color.red) ? " red" : ""));
				if (o.GetComponent<InputField>() is InputField field) parts.Add("field \"" + field.text + "\"");
				if (o.GetComponent<Slider>() is Slider slider) parts.Add("value " + slider.value.ToString(CultureInfo.InvariantCulture));
				if (o.GetComponent<Image>() is Image image && image.sprite != null) parts.Add("sprite " + image.sprite.name);
				if (o.renderer?.material != null) parts.Add("material " + o.renderer.material.name);
				if (o.GetComponent<Animator>() is Animator animator && animator.values.Count > 0) parts.Add("animator " + string.Join(" ", animator.values.Select(v => v.Key + "=" + v.Value)));
				foreach (AudioSource source in o.GetComponents<AudioSource>()) parts.Add("volume " + source.volume.ToString("0.###", CultureInfo.InvariantCulture) + (source.isPlaying ? " playing " + source.clip?.name : ""));
				output.WriteLine(string.Join(" ", parts));
			}
			// Taking the sounds empties the log, so the next show lists only newer ones.
			List<string> sounds = Engine.TakeSounds();
			output.WriteLine("sounds: " + (sounds.Count == 0 ? "none" : string.Join(", ", sounds)));
		}
	}
}
