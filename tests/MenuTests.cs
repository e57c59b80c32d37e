/*
 * Drives the menus from the intro through the start, world, level, settings and end screens. It
 * checks the scene changes printed in the output, which buttons open, and what reaches the save
 * file. Most tests first write a save with Game.Saved, play command lines with Game.Run, then
 * continue the same game with Game.Then. Game.Run always starts again at the intro, so each path
 * begins by waiting past it.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// Skips the two-second intro, presses Play and waits for the worlds menu.
	/// </summary>
	internal const string ToWorlds = "wait 2.1\nclick ButtonPlay\nwait 0.6";
	const string ToSettings = "wait 2.1\nclick ButtonPrefs\nwait 0.6";

	static string Shown(string name) => Game.Get<Text>(name).text;

	/// <summary>
	/// A button counts as open when its EventTrigger is enabled.
	/// </summary>
	static bool Open(string name) => Game.Get<EventTrigger>(name).enabled;

	[Fact]
	public void IntroShowsForTwoSecondsThenStart()
	{
		Game.Saved();

		// At 1.9 seconds the intro scene is still shown, and 0.2 seconds later the start scene has
		// loaded.
		string output = Game.Run("wait 1.9\nshow\nwait 0.2");

		Assert.StartsWith("scene Intro\nIntro\n", output);
		Assert.EndsWith("scene Start\n", output);
	}

	[Fact]
	public void TheFirstStartWritesTheSaveAndLaterStartsLoadIt()
	{
		Folder.Use();
		// Deleting the save makes the next start the first one.
		File.Delete(Folder.Save);
		Game.Run("wait 2.1");
		Assert.True(File.Exists(Folder.Save));
		Assert.True(Game.Get<AudioSource>("SoundHolder").isPlaying);

		Game.Saved(() => { Prezydent.Punkty[4] = 70; Prezydent.MusicOff = 1; });
		// Memory is zeroed after saving, so the 70 and the stopped music can only come from the
		// start loading the file.
		Prezydent.Punkty[4] = 0;
		Prezydent.MusicOff = 0;
		Game.Run("wait 2.1");

		Assert.Equal(70, Prezydent.Punkty[4]);
		Assert.False(Game.Get<AudioSource>("SoundHolder").isPlaying);
	}

	[Fact]
	public void DevelopMarksTheLevelsDoneAndOpensTheWorlds()
	{
		Game.Saved();

		Assert.EndsWith("scene MenuKraina\n", Game.Run("wait 2.1\nclick ButtonDevelop\nwait 0.6"));

		Assert.Equal(1, Prezydent.devel);
		Assert.True(Open("Button 9"));
		// Checked in memory and again after reloading, so develop must also write the save.
		Slots1To81Done();
		SaveLoad.Load();
		Slots1To81Done();
	}

	static void Slots1To81Done()
	{
		// Slots 1 to 81 must hold 10000 each, while slot 0 stays not done.
		Assert.All(Enumerable.Range(1, 81), i => Assert.Equal(10000, Prezydent.Punkty[i]));
		Assert.Equal(0, Prezydent.Done[0]);
	}

	[Fact]
	public void AWorldOpensWhenTheWorldBeforeIsDone()
	{
		Game.Saved(() =>
		{
			// Marks slots 1 to 12 done at 0.6 with 100 points each, so the score reads 12 × 100 =
			// 1200; worlds 1 and 2 open while world 3 stays closed.
			for (int i = 1; i <= 12; i++)
			{
				Prezydent.Done[i] = 0.6f;
				Prezydent.Punkty[i] = 100;
			}
		});
		Game.Run(ToWorlds);

		Assert.Equal("1200", Shown("TextScore"));
		Assert.True(Open("Button 1") && Open("Button 2"));
		Assert.False(Open("Button 3"));
		Assert.Equal("zakrycie3", Game.Get<Image>("ImageZakrycie 3").overrideSprite.name);
		Assert.Equal("zakrycie0", Game.Get<Image>("ImageZakrycie 4").overrideSprite.name);
		// A closed world prints a refusal instead of changing scene.
		Assert.Equal("no Button 3\n", Game.Then("click Button 3\nwait 1"));

		Game.Then("click Button 2\nwait 0.5");
		// Half a second after world 2 is pressed, the first world's button has shrunk below half
		// size; the level menu loads 0.1 seconds later with Kraina set to 1.
		Assert.True(Game.Get<Transform>("Button 1").localScale.x < 0.5f);
		Assert.EndsWith("scene MenuPoziom\n", Game.Then("wait 0.1"));
		Assert.Equal(1, Prezydent.Kraina);

		// The world menu's settings button is named with a space, unlike the start screen's
		// ButtonPrefs.
		Assert.EndsWith("scene MenuPreferencje\n", Game.Run(ToWorlds + "\nclick Button Prefs\nwait 0.7"));
		Assert.EndsWith("quit\n", Game.Run(ToWorlds + "\nclick ButtonExit\nwait 0.6"));
	}

	[Fact]
	public void TheLevelMenuOpensTheFinishedLevelsAndTheNext()
	{
		Game.Saved(() =>
		{
			for (int i = 1; i <= 3; i++)
			{
				Prezydent.Done[i] = 0.9f;
				Prezydent.Stars[i] = i;
				Prezydent.Punkty[i] = 1000;
			}
			// Slot 95 is outside the levels: TextScore counts slots 1 to 3 as 3000, while
			// TextPunkty adds slot 95's 5 to show 3005.
			Prezydent.Punkty[95] = 5;
		});
		Game.Run(ToWorlds + "\nclick Button 1\nwait 0.7");

		Assert.Equal("3000", Shown("TextScore"));
		Assert.Equal("3005", Shown("TextPunkty"));
		Texture2D map = Game.Get<Image>("ImagePlansza 1").sprite.texture;
		for (int cell = 0; cell < 9; cell++)
			Assert.Contains(map.GetPixels(161 * (cell % 3), 770 - 257 * (cell / 3) - 256, 160, 256, 0), p => p.a > 0);
		for (int k = 1; k <= 3; k++)
			Assert.Equal("Star" + k, Game.Get<Image>("ImageGwiazdki " + k).sprite.name);
		// With levels 1 to 3 finished, level 4 opens and its cover is hidden, while level 5 stays
		// closed.
		Assert.True(Open("Button 4"));
		Assert.False(Game.Get<Image>("ImageZakrycie 4").enabled);
		Assert.False(Open("Button 5"));
		Assert.True(Game.Get<Image>("ImageZakrycie 5").enabled);
		Assert.Null(GameObject.Find("ScrollbarTYP"));
		Assert.EndsWith("scene MenuKraina\n", Game.Then("click ButtonExit\nwait 0.2"));

		// Without develop the level menu had no ScrollbarTYP; after develop, setting it to 0.5
		// shows 6 and sets typ_ruchu to 6.
		Game.Run("wait 2.1\nclick ButtonDevelop\nwait 0.6\nclick Button 1\nwait 0.7\nclick ScrollbarTYP 0.5");
		Assert.Equal("6", Shown("TextTYP"));
		Assert.Equal(6, Prezydent.typ_ruchu);
	}

	[Fact]
	public void TheSoundSettingsAreSaved()
	{
		Game.Saved();
		// In settings, Button 1 switches the music and Button 2 the effects.
		Game.Run(ToSettings + "\nclick Button 1\nclick Button 2");
		Assert.False(Game.Get<AudioSource>("SoundHolder").enabled);
		// Memory is zeroed before loading, so (1, 1) must come from the file.
		Prezydent.MusicOff = Prezydent.EffectsOff = 0;
		SaveLoad.Load();
		Assert.Equal((1, 1), (Prezydent.MusicOff, Prezydent.EffectsOff));

		Game.Then("click Button 1");
		Assert.True(Game.Get<AudioSource>("SoundHolder").isPlaying);
		SaveLoad.Load();
		Assert.Equal(0, Prezydent.MusicOff);
	}

	[Fact]
	public void OnlyYesToTheQuestionClearsTheProgress()
	{
		Game.Saved(() => Prezydent.Done[1] = 0.9f);
		Game.Run(ToSettings + "\nclick Button 3");
		// Button 3 asks a question and disables Button 1 until it is answered.
		Assert.True(Game.Get<Image>("Pytanie").enabled);
		Assert.False(Game.Get<Button>("Button 1").enabled);

		Game.Then("click nie\nwait 1.1");
		Assert.Equal(0.9f, Prezydent.Done[1]);
		Assert.True(Game.Get<Button>("Button 1").enabled);
		Assert.False(Game.Get<Image>("tak").enabled);

		Game.Then("click Button 3\nclick tak\nwait 1.1");
		// Done[1] is set back in memory before loading, so the 0 that is read proves that yes
		// cleared the file.
		Prezydent.Done[1] = 0.9f;
		SaveLoad.Load();
		Assert.Equal(0, Prezydent.Done[1]);
	}

	[Fact]
	public void TheLinksOpenAndExitReturnsWhereTheSettingsOpened()
	{
		Game.Saved();
		Game.Run(ToSettings);
		AndroidJavaObject.installedPackages.AddRange(new[] { "com.facebook.katana", "com.android.vending" });
		// With the listed packages installed, the app addresses open; once the list is cleared,
		// the web addresses open.
		Assert.Equal("open fb://page/YOUR_PAGE_ID\n", Game.Then("click Button 4"));
		Assert.Equal("open market://details?id=YOUR_APP_ID\n", Game.Then("click Button 5"));
		AndroidJavaObject.installedPackages.Clear();
		Assert.Equal("open https://www.facebook.com/YOUR_PAGE\n", Game.Then("click Button 4"));
		Assert.Equal("open https://play.google.com/store/apps/details?id=YOUR_APP_ID\n", Game.Then("click Button 5"));

		// Exit returns to the start screen when settings were opened from it, and to the world
		// menu when settings were opened from there.
		Assert.EndsWith("scene Start\n", Game.Then("click ButtonExit\nwait 0.2"));
		Assert.EndsWith("scene MenuKraina\n", Game.Run(ToWorlds + "\nclick Button Prefs\nwait 0.7\nclick ButtonExit\nwait 0.2"));
	}

	[Fact]
	public void TheEndFollowsTheLastLevelAndShowsTheScore()
	{
		// The scores 10 + 20 + 40 give the 70 that the end screen shows.
		Game.Saved(() => { Prezydent.Punkty[1] = 10; Prezydent.Punkty[80] = 20; Prezydent.Punkty[81] = 40; });
		Game.Run("wait 2.1");
		// Kraina 8 and Poziom 9 put the game on the last level, so NextLevel leads to the end
		// scene.
		Prezydent.Kraina = 8;
		Prezydent.Poziom = 9;
		Application.LoadLevel("Poziom");
		Game.Then("wait 0.1");
		Game.Get<RuchMyszki>("PlaneDraw").NextLevel();

		Assert.EndsWith("scene End\n", Game.Then("wait 0.6"));
		Assert.Equal("70", Shown("TextScore"));
		Assert.EndsWith("scene MenuPoziom\n", Game.Then("click ButtonBack\nwait 0.6"));
		// Back from the end resets Kraina to the first world.
		Assert.Equal(0, Prezydent.Kraina);

		Application.LoadLevel("End");
		Assert.EndsWith("scene Start\n", Game.Then("wait 0.1\nclick ButtonStart\nwait 0.6"));
	}
}
