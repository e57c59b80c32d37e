/*
 * Plays level one of the first world through the menus, then checks what tracing the curve,
 * letting the time run out and touching points out of order do to the score, the drawing and the
 * save. LevelOne reads the level's curves as floats, and Touch and TouchPoint turn curve
 * coordinates into touch commands. Each test first writes an empty save with Game.Saved, so
 * Game.Run starts from no progress.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests
{
	/// <summary>
	/// After the worlds menu, presses the first world, then the first level, and waits 1.1 and then
	/// 3 seconds more before any touch is sent.
	/// </summary>
	const string ToLevelOne = MenuTests.ToWorlds + "\nclick Button 1\nwait 0.7\nclick Button 1\nwait 1.1\nwait 3";

	/// <summary>Level 1's curves from poziomy.txt: start, its control, end, the end's control.</summary>
	static float[] LevelOne()
	{
		string[] lines = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Resources", "poziomy.txt"));
		// Takes the line after the "lvl0001" marker and parses it with the invariant culture, so a
		// comma-decimal current culture cannot change the numbers.
		return lines[Array.IndexOf(lines, "lvl0001") + 1].Split(',').Select(n => float.Parse(n, CultureInfo.InvariantCulture)).ToArray();
	}

	/// <summary>World 1 mirrors the pointer top to bottom, so a curve's x,y (y from the top) is touched at x*480, y*768.</summary>
	static string Touch(float x, float y) => string.Format(CultureInfo.InvariantCulture, "touch {0} {1}\n", x * 480, y * 768);

	/// <summary>
	/// Each curve holds eight floats. End 0 picks the start point at offset 0, and end 1 picks the
	/// end point at offset 4; for example, curve 1, end 1 reads c[12] and c[13].
	/// </summary>
	static string TouchPoint(int curve, int end)
	{
		float[] c = LevelOne();
		return Touch(c[curve * 8 + end * 4], c[curve * 8 + end * 4 + 1]);
	}

	/// <summary>
	/// Sums the alpha of the 320 by 512 pixels of PlaneSource's texture, a measure of how much of
	/// the sketch is still shown.
	/// </summary>
	static float Pattern() => ((Texture2D)Game.Get<Renderer>("PlaneSource").sharedMaterial.mainTexture).GetPixels(0, 0, 320, 512, 0).Sum(p => p.a);

	[Fact]
	public void TracingTheCurveThroughThePointsScoresAndSaves()
	{
		Game.Saved();
		Game.Run(ToLevelOne);
		float[] c = LevelOne();
		RuchMyszki level = Game.Get<RuchMyszki>("PlaneDraw");
		StringBuilder trace = new StringBuilder();
		// Samples each curve 21 times, with t from 0 to 1 in steps of 0.05; the 1.001 bound keeps
		// the last sample even when the summed steps land just above 1.
		for (int k = 0; k < c.Length; k += 8)
			for (float t = 0; t <= 1.001f; t += 0.05f)
			{
				// Passes the start, its control, the end's control from offsets 6 and 7, and then
				// the end from offsets 4 and 5, in that order.
				Vector3 p = level.CalculateBezierPoint(t, new Vector3(c[k], c[k + 1], 0), new Vector3(c[k + 2], c[k + 3], 0), new Vector3(c[k + 6], c[k + 7], 0), new Vector3(c[k + 4], c[k + 5], 0));
				trace.Append(Touch(p.x, p.y));
			}
		Game.Then(trace + "release\nwait 6");

		Assert.Equal(1, level.koniec);
		// The text ends in a percent sign, which is trimmed before parsing.
		Assert.True(int.Parse(Game.Get<Text>("TextPodCompare").text.TrimEnd('%')) >= 51);
		Assert.StartsWith("Star", Game.Get<Image>("ImageGwiazdki").sprite.name);
		Assert.NotNull(GameObject.Find("ButtonFoward"));

		Assert.EndsWith("scene MenuPoziom\n", Game.Then("click ButtonBack\nwait 0.6"));
		Array.Clear(Prezydent.Done);
		SaveLoad.Load();
		// Slot 1 holds level one. Done was zeroed in memory just above, so this check proves the
		// file holds the result.
		Assert.True(Prezydent.Done[1] >= 0.51f && Prezydent.Stars[1] >= 1 && Prezydent.Punkty[1] > 0);
		Assert.True(Game.Get<Image>("ImageGwiazdki 1").enabled);
	}

	[Fact]
	public void TheCurvesReadTheSameOnADeviceThatWritesADecimalComma()
	{
		CultureInfo comma = (CultureInfo)CultureInfo.InvariantCulture.Clone();
		comma.NumberFormat.NumberDecimalSeparator = ",";
		comma.NumberFormat.NumberGroupSeparator = ".";
		// Only the current culture changes; the level's curve must still be drawn on the map and
		// must accept a touch at its start.
		CultureInfo.CurrentCulture = comma;
		try
		{
			Game.Saved();
			Game.Run(MenuTests.ToWorlds + "\nclick Button 1\nwait 0.7");
			Assert.Contains(Game.Get<Image>("ImagePlansza 1").sprite.texture.GetPixels(0, 770 - 256, 160, 256, 0), p => p.a > 0);

			Game.Then("click Button 1\nwait 1.1\nwait 3\n" + TouchPoint(0, 0));
			Assert.NotEqual(-1, Game.Get<RuchMyszki>("PlaneDraw").CzasStart);
		}
		finally
		{
			// Restores the invariant culture so later tests, which run one at a time, do not
			// inherit the comma.
			CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		}
	}

	[Fact]
	public void TheLevelEndsWhenTheTimeRunsOut()
	{
		Game.Saved();
		Game.Run(ToLevelOne);
		string before = Game.Get<Text>("TextZegar01").text;
		float sketched = Pattern();
		Game.Then(TouchPoint(0, 0) + "release\nwait 1");
		// One second of waiting after the first touch lowers the clock by one.
		Assert.Equal(int.Parse(before) - 1, int.Parse(Game.Get<Text>("TextZegar01").text));

		Game.Then("wait 8");

		Assert.Equal(2, Game.Get<RuchMyszki>("PlaneDraw").koniec);
		// After the time runs out, less than a fifth of the sketch's alpha may remain.
		Assert.True(Pattern() < sketched * 0.2f);
		Assert.NotNull(GameObject.Find("ButtonBack"));
		Assert.Null(GameObject.Find("ButtonFoward"));
		Game.Then("click ButtonBack\nwait 0.6");
		Assert.Equal(0, Prezydent.Done[1]);
	}

	[Fact]
	public void APointMetOutOfOrderCountsNothing()
	{
		Game.Saved();
		Game.Run(ToLevelOne);
		RuchMyszki level = Game.Get<RuchMyszki>("PlaneDraw");

		// Touches curve 1's end, then curve 0's start, then curve 1's end again.
		Game.Then(TouchPoint(1, 1) + TouchPoint(0, 0) + TouchPoint(1, 1));
		Assert.Equal(1, level.PunktNaTrasie);
		Assert.Equal(-2, Game.Get<ObslugaPunktu>("Punkt002").stan);

		Game.Then(TouchPoint(0, 1));
		Assert.Equal(2, level.PunktNaTrasie);
		Assert.Equal(1, Game.Get<ObslugaPunktu>("Punkt001").stan);
	}
}
