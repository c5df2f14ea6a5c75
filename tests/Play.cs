using System;
using System.IO;
using System.Linq;
using Host;
using UnityEngine;
using Xunit;

/// <summary>Starts the game as the player does, on its scenes, with the console captured.</summary>
static class Play
{
	public static StringWriter Output;

	/// <summary>A fresh start of the program: nothing saved and no tournament running.</summary>
	public static void Menu()
	{
		File.Delete(PlayerPrefs.FileName);
		GlobalData.tournamentOnGoing = false;
		GlobalData.MacthWin = false;
		GoogleMobileAds.Api.InterstitialAd.NoFill = false;
		Engine.QuitRequested = false;
		Output = new StringWriter();
		Console.SetOut(Output);
		Scenes.Register();
		Engine.Load("MenuScene");
		string lLog = Output.ToString();
		Output.GetStringBuilder().Remove(0, lLog.IndexOf("Scene loaded: MenuScene"));
	}

	/// <summary>Selects a team and waits out the loading screens.</summary>
	public static void Match(string select = "vSelectAustraliaTeam")
	{
		Menu();
		Engine.Call("Menu", select);
		Engine.Run(2.1f);
	}

	/// <summary>Bowls until the match ends, playing no shot, and waits to be back in the menu or at the qualify screen.</summary>
	public static void LoseMatch()
	{
		for (int i = 0; i < 6 && GlobalData.GameEnded == false; i++)
		{
			Engine.Call("Controls", "PressReadyButtion");
			Engine.Frame();
			Until(() => GlobalData.startBowling == false, 8);
			Engine.Run(2);
		}
		Until(() => Engine.SceneName == "MenuScene" || Engine.Find("Qualify").activeSelf, 6);
		Engine.Frame();
	}

	/// <summary>Runs frames until the condition holds, for at most the given seconds.</summary>
	public static bool Until(Func<bool> condition, float seconds)
	{
		for (float t = 0; t < seconds && condition() == false; t += Engine.FrameTime)
		{
			Engine.Frame();
		}
		return condition();
	}

	public static GameObject Find(string name) { return Engine.Find(name); }

	public static bool Shown(string name) { return Engine.Find(name).activeInHierarchy; }

	public static bool Hidden(string name) { return Engine.Find(name).GetComponent<Animator>().GetBool("isHidden"); }

	public static string Text(string name) { return Engine.Find(name).GetComponent<UnityEngine.UI.Text>().text; }

	/// <summary>The object's line on the screen, with its animator's bools and triggers.</summary>
	public static string Line(string name) { return Engine.Show().Split('\n').Select(l => l.Trim()).FirstOrDefault(l => l.Split(' ')[0] == name); }

	public static int Count(string line) { return Output.ToString().Split('\n').Count(l => l.TrimEnd('\r') == line); }

	/// <summary>Four different pool opponents, then three different knock-out opponents of the top seven, never the own team.</summary>
	public static void AssertSchedule(MiroNorConsts.TEAMS team)
	{
		var lMatches = GlobalData.TournamentMatches.Take(7).ToArray();
		Assert.Equal(7, GlobalData.TotalMatchesInTournament);
		Assert.DoesNotContain((int)team, lMatches);
		Assert.Equal(4, lMatches.Take(4).Distinct().Count());
		Assert.Equal(3, lMatches.Skip(4).Distinct().Count());
		Assert.All(lMatches.Skip(4), m => Assert.InRange(m, 0, 6));
		Assert.Equal(new[] { 0, 0, 1, 1, 2, 3, 4 }, GlobalData.MatchDiffcultyLevel.Take(7));
	}
}
