using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	/// <summary>
	/// Starts the example's levels on a fresh engine, with the game's static values back at their
	/// initial ones and a fresh temporary save folder, and plays typed commands.
	/// </summary>
	public class Play : IDisposable
	{
		public readonly string data = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
		public readonly StringWriter output = new StringWriter();

		// The game's static values as the program starts with them.
		static readonly (FieldInfo, object)[] initial = typeof(static_number).GetFields(BindingFlags.Static | BindingFlags.Public)
			.Select(f => (f, f.GetValue(null))).ToArray();

		public Play(string level = null)
		{
			Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:9");
			Directory.CreateDirectory(data);
			Restart(level);
		}

		/// <summary>A new start of the program in the same save folder.</summary>
		public void Restart(string level)
		{
			Assert.Empty(Engine.errors);
			Engine.Reset();
			foreach ((FieldInfo field, object value) in initial) field.SetValue(null, value);
			UnityEngine.Random.seed = 1;
			if (level != null) Example.Host.Start(data, level, output);
			Application.dataPath = data;
		}

		/// <summary>Plays the commands, one a line; returns what they printed.</summary>
		public string Run(string commands)
		{
			int start = output.GetStringBuilder().Length;
			foreach (string line in commands.Split('\n')) Example.Host.Execute(line);
			return output.ToString().Substring(start);
		}

		/// <summary>
		/// The battle level in the stage given, its placement file holding the money, soldiers and walls
		/// given; one frame run, so the level has started.
		/// </summary>
		public static Play Battle(int stage, int money = 10000, (int type, double x, double y, double z)[] soldiers = null, (int type, int x, int y, int z)[] walls = null, Play play = null)
		{
			if (play == null) play = new Play("battle");
			else play.Restart("battle");
			using (BinaryWriter w = new BinaryWriter(File.Create(Path.Combine(play.data, "ichi"))))
			{
				w.Write(money);
				w.Write(soldiers?.Length ?? 0);
				foreach (var s in soldiers ?? new (int, double, double, double)[0]) { w.Write(s.type); w.Write(s.x); w.Write(s.y); w.Write(s.z); }
				w.Write(walls?.Length ?? 0);
				foreach (var k in walls ?? new (int, int, int, int)[0]) { w.Write(k.type); w.Write(k.x); w.Write(k.y); w.Write(k.z); }
			}
			static_number.stage = stage;
			play.Run("frames 1");
			return play;
		}

		public static GameObject Find(string name) => GameObject.Find(name);
		public static T Get<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();

		/// <summary>Fails the test when a script threw while it played.</summary>
		public void Dispose()
		{
			string[] errors = Engine.errors.ToArray();
			Engine.Reset();
			Directory.Delete(data, true);
			Assert.Empty(errors);
		}
	}
}
