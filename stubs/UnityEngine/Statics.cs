// Stand-in for the Unity engine: the clock, input, screen, application, resources and coroutine
// waits, and the Android bridge answered by a stand-in phone.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	/// <summary>One simulated clock, a fixed step per frame.</summary>
	public static class Time
	{
		public static float time => (float)SceneManager.clock;
		public static float realtimeSinceStartup => (float)SceneManager.clock;
		public static float timeSinceLevelLoad => (float)(SceneManager.clock - SceneManager.levelLoaded);
		public static float deltaTime => (float)SceneManager.step;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public struct Touch
	{
		public Vector2 position;
	}

	/// <summary>The host sets the mouse; there are no touches.</summary>
	public static class Input
	{
		public static Vector3 mousePosition;
		public static bool mouseHeld;

		public static Touch[] touches => new Touch[0];
		public static int touchCount => 0;

		public static Touch GetTouch(int index) => touches[index];

		public static bool GetMouseButton(int button) => button == 0 && mouseHeld;
	}

	public static class Screen
	{
		public static int width => 480;
		public static int height => 768;
	}

	public static class Application
	{
		/// <summary>The folder that the host sets.</summary>
		public static string persistentDataPath;

		public static void LoadLevel(string name) => SceneManager.pending = name;

		public static void Quit() => SceneManager.ended = true;

		public static void OpenURL(string url) => SceneManager.output.WriteLine("open " + url);
	}

	/// <summary>Files of the Resources folder beside the program.</summary>
	public static class Resources
	{
		static string Folder(string path) => Path.Combine(AppContext.BaseDirectory, "Resources", path);

		public static Object Load(string path) => File.Exists(Folder(path) + ".txt") ? new TextAsset(File.ReadAllText(Folder(path) + ".txt")) : null;

		/// <summary>One blank sprite per file of the folder, by file name.</summary>
		public static T[] LoadAll<T>(string path) where T : Object
		{
			if (!Directory.Exists(Folder(path)))
				return new T[0];
			return Directory.GetFiles(Folder(path)).OrderBy(f => f, StringComparer.Ordinal)
				.Select(f => (T)(Object)new Sprite(Path.GetFileNameWithoutExtension(f), new Texture2D(1, 1))).ToArray();
		}
	}

	/// <summary>Answers the package queries of a stand-in phone, whose installed packages are listed here.</summary>
	public class AndroidJavaObject
	{
		public static readonly List<string> installedPackages = new List<string>();
		readonly object value;

		internal AndroidJavaObject(object value) => this.value = value;

		public T Call<T>(string methodName, params object[] args)
		{
			object result = methodName switch
			{
				"getPackageManager" => new AndroidJavaObject("packageManager"),
				"getInstalledPackages" => new AndroidJavaObject(installedPackages.ToList()),
				"size" => ((List<string>)value).Count,
				"get" => new AndroidJavaObject(((List<string>)value)[(int)args[0]]),
				_ => throw new NotSupportedException(methodName),
			};
			return (T)result;
		}

		public T Get<T>(string fieldName) => fieldName == "packageName" ? (T)value : throw new NotSupportedException(fieldName);
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className)
		{
		}

		public T GetStatic<T>(string fieldName) => (T)(object)new AndroidJavaObject(fieldName);
	}
}
