// Stand-in for the Unity engine: Object (name, Instantiate with reference remapping, Destroy, destroyed objects == null).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine {
	public class Object {
		static int nextId;
		internal int id = ++nextId;
		internal bool destroyed;
		string objName = "";

		public virtual string name { get { return objName; } set { objName = value; } }

		// Unity: a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b) {
			bool an = (object)a == null || a.destroyed, bn = (object)b == null || b.destroyed;
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return other == null ? destroyed : ReferenceEquals(this, other); }
		public override int GetHashCode() { return RuntimeHelpers.GetHashCode(this); }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		public static T Instantiate<T>(T original) where T : Object { return (T)Clone(original); }
		public static Object Instantiate(Object original) { return Clone(original); }
		public static void Destroy(Object obj) { Engine.QueueDestroy(obj); }
		public static void DontDestroyOnLoad(Object target) {
			GameObject go = target as GameObject ?? (target as Component)?.go;
			// Any object is marked here, even one with a parent; Unity honors DontDestroyOnLoad
			// only for root objects.
			if (go != null) go.keep = true;
		}
		// objects of the type on active scene objects
		[Obsolete("use Object.FindObjectsOfType instead.")]
		public static Object[] FindSceneObjectsOfType(Type type) { return Found(type).ToArray(); }
		public static T[] FindObjectsOfType<T>() where T : Object { return Found(typeof(T)).ConvertAll(o => (T)o).ToArray(); }
		static List<Object> Found(Type type) {
			var list = new List<Object>();
			foreach (var go in Engine.objects.ToArray()) {
				if (!go.live || !go.activeInHierarchy) continue;
				if (type.IsInstanceOfType(go)) list.Add(go);
				foreach (var c in go.comps) if (type.IsInstanceOfType(c)) list.Add(c);
			}
			return list;
		}

		// ---- Instantiate: clone a hierarchy, then copy the serialized fields of its components,
		// pointing references inside the hierarchy at the clone's own parts (Unity's rule: public
		// fields of serializable types; the engine's own components copy all their state).
		static Object Clone(Object original) {
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original as GameObject ?? (original as Component)?.go;
			if (src == null) {
				// A loose object gets a shallow copy of every field, where Unity copies only what
				// it serializes.
				var o = (Object)original.MemberwiseClone();
				o.id = ++nextId;
				o.name = original.name + "(Clone)";
				return o;
			}
			var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			var pairs = new List<KeyValuePair<Component, Component>>();
			GameObject root = Build(src, null, map, pairs);
			root.name = src.name + "(Clone)";
			Transform st = src.trans, rt = root.trans;
			rt.lpos = st.position;
			rt.leuler = st.WorldEuler;
			foreach (var p in pairs) {
				CopyFields(p.Key, p.Value, map, 0);
				if (p.Key is Behaviour b) ((Behaviour)p.Value).enabled = b.enabled;
			}
			Engine.Wake(root);
			return map[original];
		}

		static GameObject Build(GameObject src, Transform parent, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> pairs) {
			var go = new GameObject(src.name);
			go.tag = src.tag;
			go.activeFlag = src.activeFlag;
			Transform st = src.trans, t = go.trans;
			map[src] = go;
			map[st] = t;
			t.lpos = st.lpos; t.leuler = st.leuler; t.lscale = st.lscale;
			((RectTransform)t).sizeDelta = ((RectTransform)st).sizeDelta;
			if (parent != null) { t.parentT = parent; parent.children.Add(t); }
			foreach (var c in src.comps.ToArray()) {
				if (c is Transform) continue;
				var d = (Component)Activator.CreateInstance(c.GetType(), true);
				go.Attach(d);
				map[c] = d;
				pairs.Add(new KeyValuePair<Component, Component>(c, d));
			}
			foreach (var ch in st.children.ToArray()) Build(ch.go, t, map, pairs);
			return go;
		}

		static bool IsEngineType(Type t) { return t.Namespace != null && t.Namespace.StartsWith("UnityEngine"); }

		static void CopyFields(object s, object d, Dictionary<Object, Object> map, int depth) {
			for (Type t = s.GetType(); t != null && t != typeof(object) && t != typeof(Object) && t != typeof(Component)
					&& t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType) {
				bool engine = IsEngineType(t);
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
					// Non-public fields of game types are skipped, so a private field Unity would
					// copy (one marked to be serialized) keeps the fresh instance's value.
					if (!engine && (!f.IsPublic || !Serializable(f.FieldType))) continue;
					f.SetValue(d, CopyValue(f.GetValue(s), map, depth));
				}
			}
		}

		static bool Serializable(Type t) {
			// Any struct counts as serializable here; Unity copies a custom struct only when it
			// carries the Serializable attribute.
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t.IsValueType || typeof(Object).IsAssignableFrom(t)) return true;
			if (t.IsArray) return t.GetArrayRank() == 1 && !t.GetElementType().IsArray && Serializable(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0]);
			return t.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(t) && !t.IsAbstract && !t.IsGenericType;
		}

		static object CopyValue(object v, Dictionary<Object, Object> map, int depth) {
			// A null string, array, list or serializable class stays null in the clone; Unity's
			// serialized copy gives an empty one or a new instance instead.
			if (v == null) return null;
			if (v is Object o) { Object m; return map.TryGetValue(o, out m) ? m : o; }
			Type t = v.GetType();
			if (t.IsValueType || v is string) return v;
			if (v is Array a) {
				var n = Array.CreateInstance(t.GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) n.SetValue(CopyValue(a.GetValue(i), map, depth), i);
				return n;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) {
				var n = (IList)Activator.CreateInstance(t);
				foreach (var e in (IList)v) n.Add(CopyValue(e, map, depth));
				return n;
			}
			if (t.IsDefined(typeof(SerializableAttribute), false) && !(v is Delegate) && depth < 8) {
				object n = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
					? Activator.CreateInstance(t, true) : RuntimeHelpers.GetUninitializedObject(t);
				CopyFields(v, n, map, depth + 1);
				return n;
			}
			return v;
		}
	}

	public class MissingReferenceException : Exception {
		public MissingReferenceException(string message) : base(message) { }
	}
}
