// Stand-in for Unity's rendering, GUI, light and particle components (part of the UnityEngine
// stand-in, see Object.cs): they keep the values the scripts set, so that they can be read back,
// and draw nothing.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object
	{
	}

	public class Shader : Object
	{
		public static Shader Find(string name) => new Shader { name = name };
	}

	public class Material : Object
	{
		private readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
		private readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

		public Shader shader;

		public Color color
		{
			get => GetColor("_Color");
			set => SetColor("_Color", value);
		}

		public void SetColor(string property, Color value) => colors[property] = value;
		public Color GetColor(string property) => colors.GetValueOrDefault(property);
		public void SetTexture(string property, Texture value) => textures[property] = value;
		public Texture GetTexture(string property) => textures.GetValueOrDefault(property);
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	public class GUIText : Behaviour
	{
		public string text;
		public int fontSize;
		public Vector2 pixelOffset;
		public Material material = new Material();

		/// <summary>
		/// The text's rect in pixels: its top left at the viewport position plus pixelOffset, half a
		/// font size wide for each character and one font size high (empty for no text).
		/// </summary>
		public Rect GetScreenRect()
		{
			int length = text == null ? 0 : text.Length;
			float height = length == 0 ? 0 : fontSize;
			float top = transform.position.y * Screen.height + pixelOffset.y;
			return new Rect(transform.position.x * Screen.width + pixelOffset.x, top - height, length * fontSize / 2f, height);
		}
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Rect pixelInset;
	}

	public class Light : Behaviour
	{
		public float intensity;
	}

	public class LensFlare : Behaviour
	{
		public float brightness;
	}

	public class Camera : Behaviour
	{
		/// <summary>
		/// The camera on the active object tagged MainCamera.
		/// </summary>
		public static Camera mainCamera
		{
			get
			{
				GameObject[] tagged = GameObject.FindGameObjectsWithTag("MainCamera");
				return tagged.Length == 0 ? null : tagged[0].GetComponent<Camera>();
			}
		}
	}

	public class ParticleSystem : Component
	{
		public float emissionRate;
	}

	public class ParticleAnimator : Component
	{
		private Color[] keys = { new Color(1, 1, 1, 1), new Color(1, 1, 1, 1), new Color(1, 1, 1, 1), new Color(1, 1, 1, 1), new Color(1, 1, 1, 1) };

		/// <summary>
		/// The five colour keys: get gives a copy, set stores a copy.
		/// </summary>
		public Color[] colorAnimation
		{
			get => (Color[])keys.Clone();
			set => keys = (Color[])value.Clone();
		}
	}
}
