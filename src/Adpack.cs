/// <summary>
/// The game's ad ids and store and social links.
/// </summary>
public class Adpack
{
	public const string Unity_ID = "YOUR_UNITY_ADS_GAME_ID";
	public const string AD_MOB_ID = "YOUR_ADMOB_BANNER_ID";
	public const string AD_MOB_INTERSTITIAL_ID = "YOUR_ADMOB_INTERSTITIAL_ID";
	public const string PACKAGE_NAME = "com.example.schoolbus.parking";
	public const string MORE_APPS_URL = "https://play.google.com/store/apps/developer?id=Example+Games";
	public const string clansfb = "https://www.facebook.com/examplegames";
	public const string clanstwitter = "https://twitter.com/examplegames";
}
