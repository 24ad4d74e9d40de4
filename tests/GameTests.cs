using Prime31;
using UnityEngine;
using Xunit;

// PlayerPrefs and the scene are static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	// Prefs emptied but for the "key=value" pairs given, then the lobby, where the example starts.
	static void Begin(params string[] prefs)
	{
		PlayerPrefs.DeleteAll();
		foreach (var pref in prefs)
			PlayerPrefs.SetString(pref.Split('=')[0], pref.Split('=')[1]);
		AdMobAndroid.banner = null;
		AdMobAndroid.ready = false;
		AdMobAndroid.shown = 0;
		WaypointCam.waypoints = null;
		Application.quit = false;
		Engine.Load("robby");
	}

	static void Run(params string[] lines)
	{
		foreach (var line in lines)
			Engine.Run(line);
	}

	static string Text(string name)
	{
		return Engine.Find(name).GetComponent<UILabel>().text;
	}

	[Fact]
	public void FirstRunSeedsOnceAndKeepsProgress()
	{
		Begin();
		Assert.Equal("1000", PlayerPrefs.GetString("skinhave"));
		Assert.Equal(1, PlayerPrefs.GetInt("hplv"));
		Assert.Equal(1, PlayerPrefs.GetInt("firstrun"));
		PlayerPrefs.SetInt("hplv", 5);
		PlayerPrefs.SetString("skinhave", "1100");
		Engine.Load("robby");
		Assert.Equal(5, PlayerPrefs.GetInt("hplv"));
		Assert.Equal("1100", PlayerPrefs.GetString("skinhave"));
	}
}
