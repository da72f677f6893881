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

		public static GameObject Find(string name) => GameObject.Find(name);
		public static T Get<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();

		public void Dispose()
		{
			Engine.Reset();
			Directory.Delete(data, true);
		}
	}
}
