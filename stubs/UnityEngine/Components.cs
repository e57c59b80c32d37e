// Stand-in for the Unity engine: the components and assets that the game's scripts use. Nothing is
// drawn or heard: each keeps the state that the scripts set and read.
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
		/// <summary>The mesh's size, which the host gives.</summary>
		public Vector3 meshSize;
		public Material sharedMaterial = new Material();

		public Bounds bounds => new Bounds { size = new Vector3(meshSize.x * transform.localScale.x, meshSize.y * transform.localScale.y, meshSize.z * transform.localScale.z) };
	}

	public class Material
	{
		public Texture mainTexture;

		public void SetTexture(int nameID, Texture value) => mainTexture = value;
	}

	/// <summary>A sphere of radius times localScale.x.</summary>
	public class Collider : Component
	{
		public float radius;
	}

	public class Rigidbody : Component
	{
	}

	/// <summary>Orthographic, size 5, around 0,0: the view spans 6.25 x 10 world units.</summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		public static Camera main => SceneManager.Objects.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

		public Vector3 ViewportToWorldPoint(Vector3 position) => new Vector3((position.x - 0.5f) * 2 * orthographicSize * Screen.width / Screen.height, (position.y - 0.5f) * 2 * orthographicSize, position.z);

		public Vector3 ScreenToWorldPoint(Vector3 position) => ViewportToWorldPoint(new Vector3(position.x / Screen.width, position.y / Screen.height, position.z));
	}

	/// <summary>Plays from Play on, while it is enabled.</summary>
	public class AudioSource : Behaviour
	{
		bool played;

		public bool isPlaying => enabled && played;

		public void Play() => played = true;
	}

	public class Animator : Behaviour
	{
	}

	public class Canvas : Behaviour
	{
	}

	public class Texture : Object
	{
	}

	/// <summary>Width x height pixels in memory, row by row from the bottom; Apply has nothing to upload.</summary>
	public class Texture2D : Texture
	{
		Color[] pixels;

		public int width { get; }
		public int height { get; }

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
			pixels = new Color[width * height];
		}

		public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight, int miplevel)
		{
			Color[] block = new Color[blockWidth * blockHeight];
			for (int row = 0; row < blockHeight; row++)
				System.Array.Copy(pixels, (y + row) * width + x, block, row * blockWidth, blockWidth);
			return block;
		}

		public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors)
		{
			for (int row = 0; row < blockHeight; row++)
				System.Array.Copy(colors, row * blockWidth, pixels, (y + row) * width + x, blockWidth);
		}

		public void Apply()
		{
		}

		internal override Object Copy()
		{
			Texture2D copy = (Texture2D)MemberwiseClone();
			copy.pixels = (Color[])pixels.Clone();
			return copy;
		}
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; }

		public Sprite(string name, Texture2D texture)
		{
			this.name = name;
			this.texture = texture;
		}
	}

	public class TextAsset : Object
	{
		public string text { get; }

		public TextAsset(string text) => this.text = text;
	}
}
