/*
 * Plays the title level: the name prompt on a first start, the saved name on later ones, the two
 * volume sliders carried into intermission, and the start and quit buttons.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
	public class TitleTests
	{
		static float Y(string name) => Play.Get<RectTransform>(name).anchoredPosition.y;

		[Fact]
		public void FirstStartAsksForANameAndLaterStartsShowIt()
		{
			using Play play = new Play("title");
			play.Run("frames 1");
			Assert.Equal(0, Y("namae_folder"));
			Assert.Equal(-1000, Y("hajimeru_folder"));
			// The default name is nanasi followed by a number from 1 to 9999.
			Assert.Matches("^nanasi[1-9][0-9]{0,3}$", Play.Get<InputField>("namae").text);

			play.Run("type namae alice\nclick kettei");
			play.Restart("title");
			play.Run("frames 1");
			// Shown as the bare name on a later start, while right after kettei it shows name@id.
			Assert.Equal("alice", Play.Get<Text>("name").text);
			Assert.Equal(-1000, Y("namae_folder"));
			Assert.Equal(0, Y("hajimeru_folder"));
			Assert.Equal(0, Y("onryou"));
		}

		[Fact]
		public void NameEntrySavesNameAndId()
		{
			using Play play = new Play("title");
			play.Run("frames 1\ntype namae alice\nclick kettei");
			string id = static_number.id;
			Assert.Equal("alice@" + id, Play.Get<Text>("name").text);
			Assert.Contains("camera: cursor21", Engine.TakeSounds());
			static_number.name = static_number.id = "";
			save.sys_load();
			// Both come back from the sys file after being blanked.
			Assert.Equal(("alice", id), (static_number.name, static_number.id));
		}

		[Fact]
		public void SlidersSetMusicAndEffectVolumesThatIntermissionTakes()
		{
			using Play play = new Play("title");
			play.Run("frames 1\nslide bgmsl 0.8\nslide koukasl 0.1");
			AudioSource[] sources = Play.Find("camera").GetComponents<AudioSource>();
			// bgmsl sets the first AudioSource and koukasl the second.
			Assert.Equal((0.8f, 0.1f), (sources[0].volume, sources[1].volume));
			play.Run("type namae alice\nclick kettei\nclick hajimeru\nframes 1");
			sources = Play.Find("intermission_control").GetComponents<AudioSource>();
			Assert.Equal((0.8f, 0.1f), (sources[0].volume, sources[1].volume));
		}

		[Fact]
		public void StartGoesToIntermissionAndQuitEnds()
		{
			using Play play = new Play("title");
			play.Run("frames 1\ntype namae alice\nclick kettei");
			Assert.False(Engine.QuitRequested);
			Assert.Contains("level: intermission", play.Run("click hajimeru"));
			play.Restart("title");
			play.Run("frames 1");
			// Execute returns false for the quit click, while the start click only printed a level
			// change.
			Assert.False(Example.Host.Execute("click shuuryou"));
		}
	}
}
