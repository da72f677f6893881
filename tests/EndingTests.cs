/*
 * Plays the ending scene and checks when each background picture appears, the speed-up while the
 * mouse is held, the closing image and sound, and the click that loads the intermission.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
	public class EndingTests
	{
		[Fact]
		public void CreditsRollThroughFivePicturesFasterWhileHeldThenClickReturns()
		{
			using Play play = new Play("ending");
			Image haikei = Play.Get<Image>("haikei");
			play.Run("frames 339");
			Assert.Equal("pic1", haikei.sprite.name);
			Assert.Equal(new Vector2(-400, 276), Play.Get<RectTransform>("roll").anchoredPosition);
			play.Run("frames 2");
			Assert.Equal("pic2", haikei.sprite.name);
			// Holding the mouse speeds the roll: pic3 arrives on the 86th held frame, not after
			// 85.
			play.Run("hold mouse0 85");
			Assert.Equal("pic2", haikei.sprite.name);
			play.Run("hold mouse0 1");
			Assert.Equal("pic3", haikei.sprite.name);
			play.Run("frames 700");
			Assert.Equal("pic5", haikei.sprite.name);
			play.Run("frames 315");
			Assert.Equal(-1000, Play.Get<RectTransform>("thankyou").anchoredPosition.y);
			Engine.TakeSounds();
			play.Run("frames 1");
			Assert.Equal(-50, Play.Get<RectTransform>("thankyou").anchoredPosition.y);
			Assert.Equal(new[] { "camera: freeze09_ac" }, Engine.TakeSounds());
			// A click after 98 more frames is ignored; the next click loads the intermission.
			Assert.DoesNotContain("level: intermission", play.Run("frames 98\nlmb"));
			Assert.Contains("level: intermission", play.Run("lmb"));
		}
	}
}
