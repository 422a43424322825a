/*
 * Checks the main menu's buttons and keys: Escape opens the exit dialog, the links open their
 * addresses, and on Android each branch shows its own ad network.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void ExitDialogQuitAndPlay()
	{
		Assert.False(Shown("exit"));
		Run("key Escape");
		Assert.True(Shown("exit"));
		Run("noexit");
		Assert.False(Shown("exit"));
		Said();
		Run("PlayLevel");
		Assert.Contains("LoadLevel: Inappurchase", Said());
		Run("Exit");
		Assert.True(Application.quitting);
	}

	[Fact]
	public void LinksOpenTheirAddresses()
	{
		Said();
		// cargame opens a different address on the menu than it does in level L1.
		Run("Rateus", "more", "fb", "extra", "yt", "twitter", "cargame", "war", "wild", "level L1", "cargame");
		string[] opened = {
			"market://details?id=" + Adpack.PACKAGE_NAME, Adpack.MORE_APPS_URL, Adpack.clansfb, Adpack.clanstwitter,
			"https://www.youtube.com/channel/UCexamplechannel000000000", "twitter://user?user_id=1000000000",
			"market://details?id=com.example.cardriver", "market://details?id=com.example.Warofjungleking",
			"market://details?id=com.example.wildhunter", "market://details?id=com.example.coach.school.bus" };
		Assert.Equal(opened, System.Array.FindAll(Said().Split('\n'), l => l.StartsWith("OpenURL: ")).Select(l => l.Substring(9)));
	}

	[Fact]
	public void OnAndroidEachBranchTakesItsAdNetwork()
	{
		// This is set before the menu is built, so its scripts' Start already sees Android.
		Application.platform = RuntimePlatform.Android;
		Application.levelToLoad = 0;
		Game.Frames(1);
		Said();
		// Held for several frames, the key is still one press.
		for (int i = 0; i < 5; i++) {
			Input.held.Add(KeyCode.Escape);
			Game.Frames(1);
		}
		Game.Frames(1);
		Assert.Equal("AdMob: interstitial shown", Said());
		Run("key Escape");
		Assert.Equal("Audience Network: interstitial shown", Said());
		Run("showhey");
		Assert.Equal("Heyzap: interstitial shown", Said());

		// The flag's Unity Ads ad comes between 1.4 and 1.6 s after the flag is entered.
		Run("level L1", "wait 4", "startok", "enter flag0", "wait 1.4");
		Assert.DoesNotContain("Unity Ads", Said());
		Run("wait 0.2");
		Assert.Equal("Unity Ads: ad shown", Said());
	}
}
