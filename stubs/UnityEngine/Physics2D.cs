// Stand-in for the Unity engine: plain 2D physics (Rigidbody2D motion and gravity, box overlap tests -> trigger/collision messages, joints).
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public enum ForceMode2D { Force = 0, Impulse = 1 }

	public class Rigidbody2D : Component {
		public Vector2 velocity { get; set; }
		public float angularVelocity { get; set; }
		public float gravityScale { get; set; } = 1;
		public bool isKinematic { get; set; }
		public bool freezeRotation { get; set; }

		// Force acts over this frame's deltaTime, Impulse at once (no torque: contacts are not resolved).
		public void AddForce(Vector2 force) { AddForce(force, ForceMode2D.Force); }
		public void AddForce(Vector2 force, ForceMode2D mode) {
			velocity += force * (mode == ForceMode2D.Force ? Time.deltaTime : 1f);
		}
		public void AddForceAtPosition(Vector2 force, Vector2 position) { AddForce(force, ForceMode2D.Force); }
		// Bodies never sleep here, so there is nothing to wake.
		public void WakeUp() { }
	}

	public class Collider2D : Behaviour {
		public bool isTrigger { get; set; }
		public Vector2 offset { get; set; }
		public Rigidbody2D attachedRigidbody {
			get {
				for (Transform t = transform; t != null; t = t.parentT) {
					var rb = t.gameObject.GetComponent<Rigidbody2D>();
					if (rb != null) return rb;
				}
				return null;
			}
		}
		// local size before scaling and rotation
		internal virtual Vector2 LocalSize { get { return Vector2.zero; } }
		// axis-aligned box around the scaled, z-rotated shape (z size 0)
		public Bounds bounds {
			get {
				Vector3 s = transform.lossyScale;
				float w = LocalSize.x * Math.Abs(s.x), h = LocalSize.y * Math.Abs(s.y);
				double r = transform.WorldEuler.z * Math.PI / 180, c = Math.Abs(Math.Cos(r)), sn = Math.Abs(Math.Sin(r));
				return new Bounds(transform.TransformPoint(offset), new Vector3((float)(w * c + h * sn), (float)(w * sn + h * c), 0));
			}
		}
	}

	public class BoxCollider2D : Collider2D {
		public Vector2 size { get; set; } = new Vector2(1, 1);
		internal override Vector2 LocalSize { get { return size; } }
		// added at run time to a sprite or a mesh, the box takes its size (as in Unity)
		internal override void Attached() {
			var sr = gameObject.GetComponent<SpriteRenderer>();
			if (sr != null && sr.sprite != null) size = sr.LocalSize;
			else if (gameObject.GetComponent<MeshRenderer>() != null) size = gameObject.GetComponent<MeshRenderer>().LocalSize;
		}
	}

	public class CircleCollider2D : Collider2D {
		public float radius { get; set; } = 0.5f;
		internal override Vector2 LocalSize { get { return new Vector2(radius * 2, radius * 2); } }
		internal override void Attached() {
			var sr = gameObject.GetComponent<SpriteRenderer>();
			if (sr != null && sr.sprite != null) radius = Math.Max(sr.LocalSize.x, sr.LocalSize.y) / 2;
		}
	}

	public class Collision2D {
		public Collider2D collider { get; internal set; }
		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public class Joint2D : Behaviour {
		public Rigidbody2D connectedBody { get; set; }
	}
	public class DistanceJoint2D : Joint2D { }

	// The frame's physics: move bodies, then test collider boxes for overlap.
	internal static class PhysicsSim {
		internal static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

		internal static void Step(float dt) {
			var cols = new List<Collider2D>();
			foreach (var go in Engine.objects.ToArray()) {
				if (!go.live || !go.activeInHierarchy) continue;
				foreach (var c in go.comps.ToArray()) {
					if (c is Rigidbody2D rb) {
						if (!rb.isKinematic) rb.velocity += new Vector2(0, -9.81f * rb.gravityScale * dt);
						rb.transform.position += (Vector3)(rb.velocity * dt);
						if (!rb.freezeRotation && rb.angularVelocity != 0) rb.transform.leuler.z += rb.angularVelocity * dt;
					} else if (c is Collider2D col && col.enabled) cols.Add(col);
				}
			}
			int n = cols.Count;
			var box = new Bounds[n];
			var body = new Rigidbody2D[n];
			for (int i = 0; i < n; i++) { box[i] = cols[i].bounds; body[i] = cols[i].attachedRigidbody; }
			var now = new HashSet<(Collider2D, Collider2D)>();
			var events = new List<(Collider2D, Collider2D, string)>();
			for (int i = 0; i < n; i++)
				for (int j = i + 1; j < n; j++) {
					Collider2D a = cols[i], b = cols[j];
					if (body[i] == null && body[j] == null) continue;
					if (ReferenceEquals(a.gameObject, b.gameObject) || (body[i] != null && ReferenceEquals(body[i], body[j]))) continue;
					Bounds p = box[i], q = box[j];
					if (p.min.x > q.max.x || q.min.x > p.max.x || p.min.y > q.max.y || q.min.y > p.max.y) continue;
					var key = a.id < b.id ? (a, b) : (b, a);
					now.Add(key);
					events.Add((key.Item1, key.Item2, contacts.Contains(key) ? "Stay2D" : "Enter2D"));
				}
			var present = new HashSet<Collider2D>(cols);
			// an overlap that ended by motion (both colliders still there and enabled) gets Exit
			foreach (var key in contacts)
				if (!now.Contains(key) && present.Contains(key.Item1) && present.Contains(key.Item2)) events.Add((key.Item1, key.Item2, "Exit2D"));
			contacts = now;
			foreach (var (a, b, stage) in events) {
				bool trigger = a.isTrigger || b.isTrigger;
				string msg = (trigger ? "OnTrigger" : "OnCollision") + stage;
				Engine.SendAll(a.gameObject, msg, trigger ? (object)b : new Collision2D { collider = b });
				Engine.SendAll(b.gameObject, msg, trigger ? (object)a : new Collision2D { collider = a });
			}
		}
	}
}
