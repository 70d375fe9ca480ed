// Stand-in for the Unity engine's rendering and effect types. Nothing is drawn: each keeps the values
// that the game sets and reads (colours, text, sprites, particle play state, camera field of view).
namespace UnityEngine
{
	public class Material : Object
	{
		public int renderQueue = 2000;
		public Color color = Color.white;
		public Texture mainTexture;
	}

	public class Sprite : Object { }

	public class Texture : Object
	{
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	public enum TextureFormat { ARGB32 = 5, RGB24 = 3 }

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			this.width = width;
			this.height = height;
		}

		/// <summary>Nothing is drawn, so the screen read in has no pixels and encodes to no bytes.</summary>
		public void ReadPixels(Rect source, int destX, int destY) { }
		public void Apply() { }
		public byte[] EncodeToJPG() { return new byte[0]; }
	}

	public class Renderer : Component
	{
		[SerializeField]
		Material[] mMaterials;
		public bool enabled = true;

		public Material material
		{
			get { return materials[0]; }
			set { mMaterials = new[] { value }; }
		}
		public Material[] materials
		{
			get
			{
				if (mMaterials == null || mMaterials.Length == 0) mMaterials = new[] { new Material() };
				return mMaterials;
			}
		}
	}

	public class SpriteRenderer : Renderer
	{
		public Color color = Color.white;
		public Sprite sprite;
	}

	public class TrailRenderer : Renderer
	{
		public float time = 5f;
	}

	public class ParticleSystem : Component
	{
		[SerializeField]
		bool mPlaying;
		public bool loop = true;
		public float gravityModifier;
		public float startSize = 1f;
		public float startSpeed = 5f;
		public float emissionRate = 10f;

		public bool isPlaying { get { return mPlaying; } }
		public void Play() { Play(true); }
		public void Play(bool withChildren) { mPlaying = true; }
		public void Stop() { mPlaying = false; }
	}

	public class TextMesh : Component
	{
		public string text = string.Empty;
		public Color color = Color.white;
		public float characterSize = 1f;
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public Rect rect = new Rect(0, 0, 1, 1);
	}

	public class Light : Behaviour { }

	/// <summary>Editor drawing; nothing is drawn here.</summary>
	public static class Gizmos
	{
		public static Color color { get; set; }
		public static void DrawWireSphere(Vector3 center, float radius) { }
		public static void DrawSphere(Vector3 center, float radius) { }
	}
}
