// Stand-in for the Unity engine: GameObject (name, tag, active state, components, Find).
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public sealed class GameObject : Object {
		internal readonly List<Component> comps = new List<Component>();
		internal bool activeFlag = true, template, keep;
		internal readonly Transform trans;
		string tagName = "Untagged";

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) {
			this.name = name;
			trans = new RectTransform();
			Attach(trans);
			Engine.objects.Add(this);
		}

		public Transform transform { get { Alive(); return trans; } }
		public GameObject gameObject { get { return this; } }
		public string tag { get { return tagName; } set { tagName = value; } }
		public bool activeSelf { get { return activeFlag; } }
		public bool activeInHierarchy {
			get { return activeFlag && (trans.parentT == null || trans.parentT.go.activeInHierarchy); }
		}
		// live: in the scene (not destroyed, not a prefab template)
		internal bool live { get { return !destroyed && !template; } }

		public void SetActive(bool value) {
			Alive();
			if (activeFlag == value) return;
			activeFlag = value;
			if (value) Engine.Wake(this);
		}

		public T GetComponent<T>() {
			Alive();
			foreach (var c in comps) if (c is T t) return t;
			return default(T);
		}
		public T[] GetComponents<T>() {
			Alive();
			var l = new List<T>();
			foreach (var c in comps) if (c is T t) l.Add(t);
			return l.ToArray();
		}
		// Awake runs at once on a live active object, else at its first activation / instantiation.
		public T AddComponent<T>() where T : Component {
			Alive();
			var c = (T)Activator.CreateInstance(typeof(T), true);
			Attach(c);
			c.Attached();
			if (live && activeInHierarchy) {
				c.awoken = true;
				Engine.Send(c, "Awake", null);
			}
			return c;
		}
		// Unity: using a destroyed object throws
		internal void Alive() {
			if (destroyed) throw new MissingReferenceException("The object of type 'GameObject' has been destroyed but you are still trying to access it.");
		}
		internal void Attach(Component c) { c.go = this; comps.Add(c); }

		public static GameObject Find(string name) { return Engine.Find(name); }
	}
}
