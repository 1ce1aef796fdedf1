// Headless stand-in for the Unity engine: renderers, materials, textures, text, animation and cameras (state only, nothing is drawn).
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Renderer : Component {
		Material mat;
		bool instanced;
		public bool enabled = true;
		// Like Unity, reading .material gives this renderer its own copy of a shared material.
		public Material material {
			get {
				if (!instanced) {
					mat = mat == null ? new Material(Shader.Find("Diffuse")) : new Material(mat) { name = mat.name + " (Instance)" };
					instanced = true;
				}
				return mat;
			}
			set { mat = value; instanced = true; }
		}
		public Material sharedMaterial { get { return mat; } set { mat = value; instanced = false; } }
		internal override void CopyTo(Component clone) {
			var r = (Renderer)clone;
			r.enabled = enabled;
			r.mat = mat == null ? null : new Material(mat);
			r.instanced = mat != null;
		}
	}
	public class MeshRenderer : Renderer { }

	public class Shader : Object {
		static readonly Dictionary<string, Shader> all = new Dictionary<string, Shader>();
		Shader() { }
		/// <summary>
		/// Any name gives a shader in this stub, created on first use and shared afterwards, while
		/// Unity returns null for a shader it cannot find.
		/// </summary>
		public static Shader Find(string name) {
			if (!all.TryGetValue(name, out Shader s)) all[name] = s = new Shader { name = name };
			return s;
		}
	}

	public class Material : Object {
		Dictionary<string, Color> colors = new Dictionary<string, Color>();
		Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		public Shader shader;
		public Vector2 mainTextureScale = Vector2.one, mainTextureOffset;
		public Material(Shader shader) { this.shader = shader; name = ""; }
		public Material(Material source) {
			name = source.name; shader = source.shader;
			colors = new Dictionary<string, Color>(source.colors);
			textures = new Dictionary<string, Texture>(source.textures);
			mainTextureScale = source.mainTextureScale; mainTextureOffset = source.mainTextureOffset;
		}
		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public void SetColor(string prop, Color c) { colors[prop] = c; }
		public Color GetColor(string prop) { return colors.TryGetValue(prop, out Color c) ? c : Color.white; }
		public void SetTexture(string prop, Texture t) { textures[prop] = t; }
		public Texture GetTexture(string prop) { return textures.TryGetValue(prop, out Texture t) ? t : null; }
		internal override Object CloneAsset() { return new Material(this) { name = name + "(Clone)" }; }
	}

	public class Texture : Object {
		public int width, height;
	}
	public class Texture2D : Texture {
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Font : Object {
		public Material material;
	}

	public class TextAsset : Object {
		public string text { get; internal set; }
		public byte[] bytes { get; internal set; }
		public override string ToString() { return text; }
	}

	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
	public enum TextAlignment { Left, Center, Right }

	[RequireComponent(typeof(MeshRenderer))]
	public class TextMesh : Component {
		public string text = "";
		public Font font;
		public int fontSize;
		public float characterSize = 1;
		public TextAnchor anchor = TextAnchor.UpperLeft;
		public TextAlignment alignment = TextAlignment.Left;
		public Color color = Color.white;
		internal override void CopyTo(Component clone) {
			var t = (TextMesh)clone;
			t.text = text; t.font = font; t.fontSize = fontSize; t.characterSize = characterSize;
			t.anchor = anchor; t.alignment = alignment; t.color = color;
		}
	}

	// No clips exist headless: Play records the clip name and plays until Stop.
	public class Animation : Behaviour {
		public string playing;
		public bool isPlaying { get { return playing != null; } }
		/// <summary>
		/// Any name succeeds here, while Unity's Play returns false when the object has no clip of
		/// that name.
		/// </summary>
		public bool Play(string animation) { playing = animation; return true; }
		public void Stop() { playing = null; }
		internal override void CopyTo(Component clone) { ((Animation)clone).playing = playing; }
	}

	public class Camera : Behaviour {
		float? fixedAspect;
		public bool orthographic;
		public float orthographicSize = 5, fieldOfView = 60, nearClipPlane = 0.3f, farClipPlane = 1000, depth;
		public int cullingMask = -1;
		public float aspect { get { return fixedAspect ?? (float)Screen.width / Screen.height; } set { fixedAspect = value; } }

		public static Camera main { get { return allCameras.FirstOrDefault(c => c.CompareTag("MainCamera")); } }
		public static Camera[] allCameras {
			get { return Engine.Hierarchy(false).SelectMany(g => g.components).OfType<Camera>().Where(c => c.enabled && !c.destroyed).ToArray(); }
		}

		// Camera space: x right, y up, z along forward; screen (0,0) is the lower left corner.
		public Vector3 ScreenToWorldPoint(Vector3 p) {
			float h = orthographic ? orthographicSize : p.z * Mathf.Tan(fieldOfView * Mathf.Deg2Rad / 2);
			var local = new Vector3((p.x / Screen.width * 2 - 1) * h * aspect, (p.y / Screen.height * 2 - 1) * h, p.z);
			return transform.position + transform.rotation * local;
		}
		public Vector3 WorldToScreenPoint(Vector3 p) {
			Vector3 l = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			float h = orthographic ? orthographicSize : l.z * Mathf.Tan(fieldOfView * Mathf.Deg2Rad / 2);
			return new Vector3((l.x / (h * aspect) + 1) / 2 * Screen.width, (l.y / h + 1) / 2 * Screen.height, l.z);
		}
		public Ray ScreenPointToRay(Vector3 p) {
			Vector3 near = ScreenToWorldPoint(new Vector3(p.x, p.y, nearClipPlane));
			return new Ray(near, orthographic ? transform.forward : near - transform.position);
		}
		internal override void CopyTo(Component clone) {
			var c = (Camera)clone;
			c.orthographic = orthographic; c.orthographicSize = orthographicSize; c.fieldOfView = fieldOfView;
			c.nearClipPlane = nearClipPlane; c.farClipPlane = farClipPlane; c.depth = depth; c.cullingMask = cullingMask; c.fixedAspect = fixedAspect;
		}
	}
}
