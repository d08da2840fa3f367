// Stand-in for Unity's rendering, audio and old GUI: plain records, nothing is drawn or heard.
// What OnGUI drew in the last frame stays in GUI.drawn, so the host reads the HUD.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// 264: Only sets isPlaying, which then stays true, unlike Unity, where it turns false when a
	/// clip that does not loop has ended.
	/// </summary>
	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	public class MeshRenderer : Renderer
	{
	}

	public class Material : Object
	{
		public Color color = Color.white;
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();

		public void SetFloat(string name, float value)
		{
			floats[name] = value;
		}

		public float GetFloat(string name)
		{
			return floats.TryGetValue(name, out float value) ? value : 0f;
		}
	}

	public class Light : Behaviour
	{
		public float intensity = 1f;
	}

	public class LensFlare : Behaviour
	{
		public float brightness = 1f;
	}

	public class GUIText : Behaviour
	{
		public string text;
	}

	public class ParticleEmitter : Component
	{
		public bool emit;
		public float minSize;
		public float maxSize;
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public class AudioClip : Object
	{
	}

	public enum AudioRolloffMode
	{
		Logarithmic,
		Linear
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		public bool loop;
		public AudioRolloffMode rolloffMode;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}
	}

	public class GUIStyle
	{
	}

	public class GUISkin : Object
	{
		public GUIStyle window = new GUIStyle();
	}

	public static class GUI
	{
		/// <summary>One thing OnGUI drew: its text or texture, where, in what colour, under what turn.</summary>
		public class Drawn
		{
			public string text;
			public Texture image;
			public Rect rect;
			public Color color;
			public float angle;
		}

		public static readonly List<Drawn> drawn = new List<Drawn>();
		static readonly GUISkin defaultSkin = new GUISkin();
		static readonly Stack<Rect> groups = new Stack<Rect>();
		static GUISkin currentSkin = defaultSkin;
		public static Color color = Color.white;
		public static Matrix4x4 matrix;

		/// <summary>Null puts the default skin back.</summary>
		public static GUISkin skin
		{
			get { return currentSkin; }
			set { currentSkin = value ?? defaultSkin; }
		}

		public static void Label(Rect position, string text)
		{
			Record(position, text, null);
		}

		public static void Label(Rect position, Texture image)
		{
			Record(position, null, image);
		}

		public static void DrawTexture(Rect position, Texture image)
		{
			Record(position, null, image);
		}

		public static void BeginGroup(Rect position)
		{
			groups.Push(Place(position));
		}

		public static void EndGroup()
		{
			groups.Pop();
		}

		internal static void Record(Rect position, string text, Texture image)
		{
			drawn.Add(new Drawn { text = text, image = image, rect = Place(position), color = color, angle = matrix.angle });
		}

		static Rect Place(Rect position)
		{
			if (groups.Count > 0) {
				position.x += groups.Peek().x;
				position.y += groups.Peek().y;
			}
			return position;
		}

		internal static void Begin()
		{
			drawn.Clear();
			groups.Clear();
			skin = null;
			color = Color.white;
			matrix = new Matrix4x4();
		}
	}

	public static class GUILayout
	{
		static Rect area;

		public static void BeginArea(Rect screenRect, GUIStyle style)
		{
			area = screenRect;
		}

		public static void Label(string text)
		{
			// Records the label over the whole area rect, unlike Unity's GUILayout, which stacks
			// labels one below another inside the area.
			GUI.Record(area, text, null);
		}

		public static void EndArea()
		{
		}
	}

	public static class GUIUtility
	{
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint)
		{
			// Ignores pivotPoint and only adds the angle, unlike Unity, which turns the GUI about
			// that point.
			GUI.matrix.angle += angle;
		}
	}
}
