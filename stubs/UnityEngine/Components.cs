// Stand-in for the Unity engine: renderers, Animator, ParticleSystem, Camera, and the art assets (Texture2D, Sprite, Font). Nothing is drawn.
using System;

namespace UnityEngine {
	public class Renderer : Component {
		bool on = true;
		public bool enabled { get { return on; } set { on = value; } }
		public int sortingOrder { get; set; }
		// unscaled size of what is drawn: 1 x 1 unless a sprite says otherwise
		internal virtual Vector2 LocalSize { get { return new Vector2(1, 1); } }
		public Bounds bounds {
			get {
				Vector3 s = transform.lossyScale;
				return new Bounds(transform.position, new Vector3(LocalSize.x * Math.Abs(s.x), LocalSize.y * Math.Abs(s.y), 0));
			}
		}
	}

	public class SpriteRenderer : Renderer {
		public Color color { get; set; } = Color.white;
		public Sprite sprite { get; set; }
		internal override Vector2 LocalSize {
			get { return sprite == null ? new Vector2(1, 1) : new Vector2(sprite.rect.width, sprite.rect.height) / sprite.pixelsPerUnit; }
		}
	}

	// bounds from the mesh of the object's MeshFilter (1 x 1 without one)
	public class MeshRenderer : Renderer {
		internal override Vector2 LocalSize {
			get { var f = gameObject.GetComponent<MeshFilter>(); return f == null || f.mesh == null ? new Vector2(1, 1) : (Vector2)f.mesh.bounds.size; }
		}
	}
	public class MeshFilter : Component {
		public Mesh mesh { get; set; }
	}
	public class Mesh : Object {
		public Bounds bounds { get; set; }
	}

	public class LineRenderer : Renderer {
		Vector3[] points = new Vector3[2];
		public void SetVertexCount(int count) { Array.Resize(ref points, count); }
		public void SetPosition(int index, Vector3 position) {
			if (index < 0 || index >= points.Length) { Debug.LogError("LineRenderer.SetPosition index out of bounds!"); return; }
			points[index] = position;
		}
		/// <summary>
		/// Line widths are ignored in this stub, unlike Unity, where SetWidth sets the line's start
		/// and end widths.
		/// </summary>
		public void SetWidth(float start, float end) { }
		public Vector3 GetPosition(int index) { return points[index]; }
	}

	// Every state lasts one second: normalizedTime grows by deltaTime * speed (stepped by Engine).
	public class Animator : Behaviour {
		internal string state = "";
		internal float time;
		public float speed { get; set; } = 1;
		public void Play(string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity) {
			if (!float.IsNegativeInfinity(normalizedTime)) time = normalizedTime;
			else if (stateName != state) time = 0;
			state = stateName;
		}
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(time); }
	}

	public struct AnimatorStateInfo {
		readonly float t;
		internal AnimatorStateInfo(float t) { this.t = t; }
		public float normalizedTime { get { return t; } }
	}

	public class ParticleSystem : Component {
		[Obsolete("gravityModifier property is deprecated. Use main.gravityModifier instead.")]
		public float gravityModifier { get; set; }
	}

	// Orthographic, looking down +z, rotation ignored.
	public class Camera : Behaviour {
		/// <summary>
		/// The size is fixed at 5 and cannot be set in this stub, while Unity's orthographicSize
		/// (default 5) has a setter.
		/// </summary>
		public float orthographicSize { get; } = 5;
		public float aspect { get { return (float)Screen.width / Screen.height; } }

		// first enabled camera on an active object tagged MainCamera
		public static Camera main {
			get {
				foreach (var go in Engine.objects)
					if (go.live && go.tag == "MainCamera" && go.activeInHierarchy)
						foreach (var c in go.comps) if (c is Camera cam && cam.enabled) return cam;
				return null;
			}
		}
		public Vector3 ScreenToWorldPoint(Vector3 p) {
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x / Screen.width - 0.5f) * 2 * orthographicSize * aspect,
				c.y + (p.y / Screen.height - 0.5f) * 2 * orthographicSize, c.z + p.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 p) {
			Vector3 c = transform.position;
			return new Vector3(((p.x - c.x) / (2 * orthographicSize * aspect) + 0.5f) * Screen.width,
				((p.y - c.y) / (2 * orthographicSize) + 0.5f) * Screen.height, p.z - c.z);
		}
	}

	public class Texture : Object {
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	public class Texture2D : Texture {
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Sprite : Object {
		public Rect rect { get; private set; }
		public float pixelsPerUnit { get; private set; }
		/// <summary>
		/// The pivot is ignored in this stub, whereas Unity uses it as the sprite's origin.
		/// </summary>
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit = 100) {
			return new Sprite { rect = rect, pixelsPerUnit = pixelsPerUnit, name = texture == null ? "" : texture.name };
		}
	}

	public class Font : Object { }
}
