/*
 * Checks that the save round-trips every slot and setting, that the first start writes a fresh
 * save, and that a file of another type is refused. DrawingTests checks the painting routines on
 * 40 by 40 textures, and Folder keeps all data in one temporary folder. The tests share
 * Prezydent's static slots, the current directory and the culture, so parallel runs are switched
 * off for the assembly.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SavingTests
{
	/// <summary>
	/// Each test starts in the shared data folder.
	/// </summary>
	public SavingTests() => Folder.Use();

	[Fact]
	public void LoadBringsBackWhatSaveWrote()
	{
		for (int i = 0; i < 100; i++)
		{
			// Fills all 100 slots with distinct values and expects exact equality after the round
			// trip.
			Prezydent.Done[i] = i / 100f;
			Prezydent.Stars[i] = i % 4;
			Prezydent.Punkty[i] = i * 7;
		}
		Prezydent.MusicOff = 1;
		Prezydent.EffectsOff = 1;
		SaveLoad.Save();
		Game.Clear();

		SaveLoad.Load();

		for (int i = 0; i < 100; i++)
		{
			Assert.Equal(i / 100f, Prezydent.Done[i]);
			Assert.Equal(i % 4, Prezydent.Stars[i]);
			Assert.Equal(i * 7, Prezydent.Punkty[i]);
		}
		Assert.Equal(1, Prezydent.MusicOff);
		Assert.Equal(1, Prezydent.EffectsOff);
	}

	[Fact]
	public void TheFirstStartWritesAFreshSave()
	{
		File.Delete(Folder.Save);
		// Slot 5 is set beforehand, so its reset to 0 shows that initPrezydent cleared memory when
		// it wrote the save.
		Prezydent.Punkty[5] = 99;

		Prezydent.initPrezydent();

		Assert.True(File.Exists(Folder.Save));
		Assert.Equal(0, Prezydent.Punkty[5]);
	}

	[Serializable]
	public class NotASave
	{
		public int value = 3;
	}

	[Fact]
	public void AFileOfAnotherTypeIsRefused()
	{
		// Writes a different serializable type with the same formatter, which Load must reject
		// with a SerializationException.
		using (Stream stream = File.Create(Folder.Save))
			new BinaryFormatter().Serialize(stream, new NotASave());

		Assert.Throws<SerializationException>(() => SaveLoad.Load());
	}
}

public class DrawingTests
{
	/// <summary>
	/// Fills the whole texture with one colour through CzyscImage.
	/// </summary>
	static Texture2D Filled(Color colour)
	{
		Texture2D tex = new Texture2D(40, 40);
		RuchMyszki.CzyscImage(tex, colour);
		return tex;
	}

	static Color Pixel(Texture2D tex, int x, int y) => tex.GetPixels(x, y, 1, 1, 0)[0];

	[Fact]
	public void PaintLineBlendsTowardTheColourAndBuildsUp()
	{
		Texture2D tex = Filled(new Color(0, 0, 0, 0));

		Drawing.PaintLine(new Vector2(5, 20), new Vector2(35, 20), 4, Color.red, 0.5f, tex);
		// With width 4 and strength 0.5 on a transparent texture, the centre gets 0.5 alpha and a
		// pixel two off gets 0.25. A second pass raises the centre to 0.5 + 0.5 × 0.5 = 0.75.
		Assert.Equal(0.5f, Pixel(tex, 20, 20).a, 3);
		Assert.Equal(0.25f, Pixel(tex, 20, 22).a, 3);
		Drawing.PaintLine(new Vector2(5, 20), new Vector2(35, 20), 4, Color.red, 0.5f, tex);

		Assert.Equal(0.75f, Pixel(tex, 20, 20).a, 3);
		Assert.Equal(0.75f, Pixel(tex, 20, 20).r, 3);
		// A pixel ten off the line, and one before its start at x 5, stay transparent.
		Assert.Equal(0f, Pixel(tex, 20, 30).a);
		Assert.Equal(0f, Pixel(tex, 0, 20).a);
	}

	[Fact]
	public void TheBrushTakesItsColourAndOnlyRaisesAlpha()
	{
		Texture2D tex = Filled(new Color(1, 1, 1, 0.2f));
		Color ink = new Color(0.1f, 0.2f, 0.3f, 1);

		// Two passes leave alpha at 0.5 rather than building up, and take the ink's colour. The
		// pixel three off keeps the background's 0.2, and pixels ten off stay unchanged.
		Drawing.PaintLineAH(new Vector2(20, 5), new Vector2(20, 35), 4, ink, 0.5f, tex);
		Drawing.PaintLineAH(new Vector2(20, 5), new Vector2(20, 35), 4, ink, 0.5f, tex);

		Assert.Equal(0.5f, Pixel(tex, 20, 20).a, 3);
		Assert.Equal(0.1f, Pixel(tex, 20, 20).r, 3);
		Assert.Equal(0.2f, Pixel(tex, 23, 20).a, 3);
		Assert.Equal(new Color(1, 1, 1, 0.2f), Pixel(tex, 30, 20));
	}

	[Fact]
	public void DrawLineCLSClearsWithinHalfItsWidth()
	{
		Texture2D tex = Filled(new Color(1, 0, 0, 1));

		// Pixel (21, 19) lies about 1.4 pixels from the diagonal, within half the width of 3, and
		// is cleared; (25, 19) lies about 4.2 away and keeps its alpha.
		Drawing.DrawLineCLS(new Vector2(-5, -5), new Vector2(45, 45), 6, tex);

		Assert.Equal(0f, Pixel(tex, 0, 0).a);
		Assert.Equal(0f, Pixel(tex, 21, 19).a);
		Assert.Equal(1f, Pixel(tex, 25, 19).a);
		Assert.Equal(1f, Pixel(tex, 39, 0).a);
	}
}

/// <summary>One data folder for the whole run: SaveLoad fixes its path at first use.</summary>
static class Folder
{
	/// <summary>
	/// Created once per run under the system temp folder with an "rdraw" prefix.
	/// </summary>
	public static readonly string Path = Directory.CreateTempSubdirectory("rdraw").FullName;
	public static string Save => Path + "/RDrawScore.sav";

	public static void Use()
	{
		Directory.SetCurrentDirectory(Path);
		Application.persistentDataPath = Path;
	}
}
