using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MainMenuTests
{
	[Fact]
	public void StartHidesTheExitDialogAndEscapeShowsIt()
	{
		Engine.Clear();
		Canvas exit = new GameObject("exit").AddComponent<Canvas>();
		mainmenu menu = new GameObject("menu").AddComponent<mainmenu>();
		menu.exitscreen = exit;
		new GameObject("fbads").AddComponent<InterstitialAdTest>();

		Engine.Frame(0.02f);
		Assert.False(exit.enabled);

		Input.held.Add(KeyCode.Escape);
		Engine.Frame(0.02f);
		Assert.True(exit.enabled);
	}
}
