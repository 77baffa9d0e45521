// Stand-in for the Unity engine: Component, Behaviour, MonoBehaviour, Coroutine.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class Component : Object {
		[NonSerialized] internal GameObject go;
		[NonSerialized] internal bool awoken, started;

		public GameObject gameObject { get { Alive(); return go; } }
		public Transform transform { get { Alive(); return go.transform; } }
		public string tag { get { return go.tag; } }
		public override string name { get { return go.name; } set { go.name = value; } }
		public T GetComponent<T>() { Alive(); return go.GetComponent<T>(); }
		public T[] GetComponents<T>() { Alive(); return go.GetComponents<T>(); }
		void Alive() {
			if (destroyed) throw new MissingReferenceException("The object of type '" + GetType().Name + "' has been destroyed but you are still trying to access it.");
		}
		// called by AddComponent before Awake (engine components fit themselves to the object here)
		internal virtual void Attached() { }
	}

	public class Behaviour : Component {
		bool on = true;
		public bool enabled { get { return on; } set { on = value; } }
	}

	public class MonoBehaviour : Behaviour {
		public static void print(object message) { Debug.Log(message); }
		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
	}

	// A running coroutine: a stack of iterators (nested IEnumerators).
	public sealed class Coroutine {
		internal MonoBehaviour owner;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal int frame;
		internal bool done;
		internal Coroutine() { }
	}
}
