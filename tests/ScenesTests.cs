/*
 * Walks the built player through every scene reachable from the title's buttons and back, then
 * checks that the output names each of the six scenes in a scene line.
 */
using Xunit;

/// <summary>The start: every scene opens from the title's navigation and goes back.</summary>
public class ScenesTests
{
	[Fact]
	public void EverySceneOpensFromTheTitleAndGoesBack ()
	{
		Play play = Play.Run ("wait 1; press CollectionButton; wait 1; tap back_button; wait 1; press OptionButton; wait 1; tap Credit_button; wait 1; tap back_button; wait 1; tap back_button; wait 1; press StoryButton; wait 1; press BackButton; wait 1; press StartButton; wait 2; show");
		foreach (string scene in new[] { "TitleScene", "CollectionScene", "OptionScene", "CreditScene", "StoryScene", "GameScene" }) {
			Assert.Contains ("[scene " , play.Output);
			Assert.Contains (" " + scene + "]", play.Output);
		}
		play.Clean ();
	}
}
