// Stand-in for the Unity engine: Transform / RectTransform hierarchy (2D: z rotation and scale), RectTransformUtility.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	/// <summary>
	/// Keeps a 2D transform tree. Each node stores its local position, Euler angles and scale, and
	/// world values come from walking up the parent chain. In this stub points rotate only about z
	/// and world angles are summed axis by axis, unlike Unity, which composes full 3D quaternions.
	/// </summary>
	public class Transform : Component {
		internal Transform parentT;
		internal readonly List<Transform> children = new List<Transform>();
		internal Vector3 lpos, leuler, lscale = new Vector3(1, 1, 1);

		public Vector3 localPosition { get { return lpos; } set { lpos = value; } }
		public Vector3 localScale { get { return lscale; } set { lscale = value; } }
		public Quaternion localRotation { get { return Quaternion.Euler(leuler); } set { leuler = value.eulerAngles; } }
		internal Vector3 WorldEuler { get { return parentT == null ? leuler : parentT.WorldEuler + leuler; } }
		public Quaternion rotation {
			get { return Quaternion.Euler(WorldEuler); }
			set { leuler = parentT == null ? value.eulerAngles : value.eulerAngles - parentT.WorldEuler; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }
		public Vector3 lossyScale { get { return parentT == null ? lscale : Vector3.Scale(lscale, parentT.lossyScale); } }
		public Vector3 position {
			get { return parentT == null ? lpos : parentT.TransformPoint(lpos); }
			set { lpos = parentT == null ? value : parentT.InverseTransformPoint(value); }
		}

		public Vector3 TransformPoint(Vector3 p) {
			Vector3 q = Rot(Vector3.Scale(lscale, p), leuler.z) + lpos;
			return parentT == null ? q : parentT.TransformPoint(q);
		}
		public Vector3 InverseTransformPoint(Vector3 p) {
			Vector3 q = Rot((parentT == null ? p : parentT.InverseTransformPoint(p)) - lpos, -leuler.z);
			return new Vector3(Div(q.x, lscale.x), Div(q.y, lscale.y), Div(q.z, lscale.z));
		}
		static float Div(float a, float b) { return b == 0 ? 0 : a / b; }
		static Vector3 Rot(Vector3 v, float deg) {
			if (deg == 0) return v;
			double r = deg * Math.PI / 180, c = Math.Cos(r), s = Math.Sin(r);
			return new Vector3((float)(v.x * c - v.y * s), (float)(v.x * s + v.y * c), v.z);
		}

		public Transform parent { get { return parentT; } set { SetParent(value, true); } }
		public void SetParent(Transform p, bool worldPositionStays) {
			if ((object)p != null && p.destroyed) p = null;
			if (ReferenceEquals(p, parentT)) return;
			Vector3 wp = position, we = WorldEuler, ws = lossyScale;
			if (parentT != null) parentT.children.Remove(this);
			parentT = p;
			if (p != null) p.children.Add(this);
			if (worldPositionStays) {
				position = wp;
				leuler = p == null ? we : we - p.WorldEuler;
				Vector3 ps = p == null ? new Vector3(1, 1, 1) : p.lossyScale;
				lscale = new Vector3(Div(ws.x, ps.x), Div(ws.y, ps.y), Div(ws.z, ps.z));
			}
			if (p != null && p.go.template != go.template) Engine.SetTemplate(go, p.go.template);
			Engine.Wake(go);
		}

		// name or "a/b/c" path below this transform (inactive children included, as in Unity)
		public Transform Find(string n) {
			Transform t = this;
			foreach (var part in n.Split('/')) {
				Transform f = null;
				foreach (var c in t.children) if (c.go.name == part) { f = c; break; }
				if (f == null) return null;
				t = f;
			}
			return t;
		}
		public Transform GetChild(int index) { return children[index]; }
		public int childCount { get { return children.Count; } }
		public void Rotate(Vector3 eulers) { leuler += eulers; }
	}

	public class RectTransform : Transform {
		internal Vector2 size = new Vector2(100, 100);
		public Vector2 anchoredPosition {
			get { return new Vector2(lpos.x, lpos.y); }
			set { lpos = new Vector3(value.x, value.y, lpos.z); }
		}
		public Vector2 sizeDelta { get { return size; } set { size = value; } }
		/// <summary>
		/// In this stub rect is always centred on the transform, as if the pivot were (0.5, 0.5);
		/// Unity places it by the pivot.
		/// </summary>
		public Rect rect { get { return new Rect(-size.x / 2, -size.y / 2, size.x, size.y); } }
	}

	public static class RectTransformUtility {
		public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint) {
			return cam == null ? (Vector2)worldPoint : (Vector2)cam.WorldToScreenPoint(worldPoint);
		}
	}
}
