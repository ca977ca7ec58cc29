// Stand-in for UnityEngine's Texture2D and Sprite: they keep their size and the values the game sets; nothing is drawn.
namespace UnityEngine
{
	public class Texture2D : Object
	{
		public int width { get; }
		public int height { get; }
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }
		public Vector2 pivot { get; private set; }
		Sprite() { }
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture, rect = rect, pivot = pivot };
	}
}
