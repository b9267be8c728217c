using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

//the menu scene, run from the start as typed input would
public class MenuTests {
	public MenuTests () {
		Host.prefsPath = Path.GetTempFileName ();
		Game.Start ();
	}

	static bool Shown (string name) {
		return GameObject.Find (name) != null;
	}

	[Fact]
	public void TheTitleTypesOutThenTheButtonsAppear () {
		var title = GameObject.Find ("Title");
		Game.Do ("9");
		Assert.Equal ("F", title.GetComponent<Text> ().text);
		Game.Do ("101");
		Assert.Equal ("FROZEN HEARTS", title.GetComponent<Text> ().text);
		Assert.Equal (2, title.transform.position.x, 3);
		foreach (var (frame, button) in new[] { (121, "PlayButton"), (141, "ControlsButton"), (161, "CreditsButton"), (181, "QuitButton") }) {
			Game.Do (frame - 1 - Host.frame + "");
			Assert.DoesNotContain ("button " + button, Game.Do ("0"));
			Assert.Contains ("button " + button, Game.Do ("1"));
		}
	}

	[Fact]
	public void EachPanelShowsAndGoesBackToTheMenu () {
		Game.Do ("181");
		foreach (var (button, panel) in new[] { ("ControlsButton", "ControlsUI"), ("CreditsButton", "CreditsUI"), ("PlayButton", "PlayUI") }) {
			Game.Do ("click " + button);
			Assert.True (Shown (panel) && !Shown ("MenuUI"));
			Game.Do ("click Back");
			Assert.True (Shown ("MenuUI") && !Shown (panel));
		}
		Game.Do ("click CreditsButton");
		Game.Do ("1 Escape");
		Assert.True (Shown ("MenuUI") && !Shown ("CreditsUI"));
		Assert.StartsWith ("no button shown", Game.Do ("click Play"));
	}

	[Fact]
	public void PlaySpaceAndQuitLeaveTheMenu () {
		Game.Do ("181");
		Game.Do ("click PlayButton");
		Game.Do ("click Play");
		Assert.Equal (1, Host.level);
		Game.Start ();
		Game.Do ("1 Space");
		Assert.Equal (1, Host.level);
		Game.Start ();
		Game.Do ("181");
		Game.Do ("click QuitButton");
		Assert.True (Host.quit);
	}

	[Fact]
	public void ABoundKeyIsSavedForTheNextRun () {
		Game.Do ("181");
		Game.Do ("click ControlsButton");
		Assert.Contains ("button JM (red)", Game.Do ("click JM"));
		var screen = Game.Do ("1 W");
		Assert.Contains ("button JM\ntext JM: W\n", screen);
		Game.Do ("click SP");
		Assert.Contains ("text SP: LeftShift\n", Game.Do ("1 LeftShift"));
		Game.Do ("click Save");
		Game.Start ();
		Game.Do ("181");
		screen = Game.Do ("click ControlsButton");
		Assert.Contains ("text JM: W\n", screen);
		Assert.Contains ("text RM: RightArrow\n", screen);
	}

	[Fact]
	public void OnlyTheLastClickedBindingTakesTheKey () {
		Game.Do ("181");
		Game.Do ("click ControlsButton");
		Game.Do ("click JM");
		var screen = Game.Do ("click RM");
		Assert.Contains ("button RM (red)", screen);
		Assert.DoesNotContain ("button JM (red)", screen);
		screen = Game.Do ("1 S");
		Assert.Contains ("text RM: S\n", screen);
		Assert.Contains ("text JM: UpArrow\n", screen);
	}
}
