// Stand-in for the Unity engine: the UI components that the game's scripts use. Nothing is drawn:
// each keeps the state that the scripts set and the host shows.
namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Sprite sprite;
		public Sprite overrideSprite;
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Button : Behaviour
	{
	}

	public class Scrollbar : Behaviour
	{
		public float value;
	}

	public class Toggle : Behaviour
	{
	}
}

namespace UnityEngine.EventSystems
{
	public class EventTrigger : Behaviour
	{
	}
}
