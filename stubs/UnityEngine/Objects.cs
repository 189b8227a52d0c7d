// Stands in for the Unity engine: objects, components, the transform hierarchy and script messages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;
		internal bool destroyed;

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b) {
			return a is null || a.destroyed ? b is null || b.destroyed : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }

		/// <summary>
		/// A component passed here is copied alone and keeps its gameObject, whereas Unity copies
		/// the whole object; the copy also keeps the original's name, where Unity appends (Clone).
		/// </summary>
		public static T Instantiate<T>(T original) where T : Object { return (T)original.Clone(); }
		/// <summary>
		/// Only a GameObject can be destroyed here: the cast throws for a component, which Unity
		/// would remove from its object.
		/// </summary>
		public static void Destroy(Object obj, float t = 0) { Host.Destroy((GameObject)obj, t); }
		internal virtual Object Clone() { return (Object)MemberwiseClone(); }
	}

	public sealed class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		public bool activeSelf { get; private set; } = true;
		internal bool inScene;
		internal List<Component> components = new List<Component>();

		public GameObject(string name = "New Game Object") : this(name, true) { }

		internal GameObject(string name, bool inScene) {
			this.name = name;
			this.inScene = inScene;
			transform = AddComponent<Transform>();
			if (inScene) Host.objects.Add(this);
		}

		public bool activeInHierarchy {
			get { return activeSelf && !destroyed && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value) {
			bool was = activeInHierarchy;
			activeSelf = value;
			if (was != activeInHierarchy) Changed(!was);
		}

		// Sends Awake/OnEnable or OnDisable down the hierarchy when it turns active or inactive.
		internal void Changed(bool on) {
			if (!inScene) return;
			foreach (Component c in components.ToArray()) if (c is MonoBehaviour b) b.Activated(on);
			foreach (Transform child in transform.children.ToArray()) if (child.gameObject.activeSelf) child.gameObject.Changed(on);
		}

		internal void MarkDestroyed() {
			destroyed = true;
			foreach (Component c in components) c.destroyed = true;
		}

		public T GetComponent<T>() {
			foreach (Component c in components) if (c is T t) return t;
			return default(T);
		}

		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour b && inScene && activeInHierarchy) b.Activated(true);
			return c;
		}

		// Clones the hierarchy; references into it are pointed at the clone's own objects.
		internal override Object Clone() {
			Dictionary<object, object> map = new Dictionary<object, object>();
			GameObject clone = Copy(map);
			foreach (object o in map.Values) {
				if (o is GameObject g) { g.inScene = true; Host.objects.Add(g); }
				for (Type t = o.GetType(); o is Component && t != typeof(Object); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (!f.FieldType.IsValueType && f.GetValue(o) is object v && map.TryGetValue(v, out object n)) f.SetValue(o, n);
			}
			clone.transform.Detach();
			// A clone of an original outside the scene is always active here, while Unity keeps
			// the original's inactive state.
			clone.activeSelf = activeSelf || !inScene;
			if (clone.activeSelf) clone.Changed(true);
			return clone;
		}

		GameObject Copy(Dictionary<object, object> map) {
			GameObject g = (GameObject)base.Clone();
			map[this] = g;
			g.components = new List<Component>();
			foreach (Component c in components) {
				Component k = (Component)(map[c] = c.Clone());
				if (k is MonoBehaviour b) b.awoken = b.started = false;
				g.components.Add(k);
			}
			g.transform = (Transform)map[transform];
			g.transform.children = new List<Transform>();
			foreach (Transform child in transform.children) g.transform.children.Add(child.gameObject.Copy(map).transform);
			return g;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component {
		bool isEnabled = true;
		public bool enabled {
			get { return isEnabled; }
			set {
				if (isEnabled == value) return;
				isEnabled = value;
				if (gameObject.inScene && gameObject.activeInHierarchy) Host.Send(this, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		internal void Activated(bool on) {
			if (on && !awoken) { awoken = true; Host.Send(this, "Awake"); }
			if (enabled) Host.Send(this, on ? "OnEnable" : "OnDisable");
			if (!on) Host.calls.RemoveAll(c => ReferenceEquals(c.owner, this) && c.routine != null);
		}

		public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, 0); }

		public void InvokeRepeating(string methodName, float time, float repeatRate) {
			Host.calls.Add(new Host.Call { owner = this, run = () => Host.Send(this, methodName), due = Time.time + time, repeat = repeatRate });
		}

		public void CancelInvoke() { Host.calls.RemoveAll(c => ReferenceEquals(c.owner, this) && c.routine == null); }

		/// <summary>
		/// Returns nothing here, unlike Unity, which returns a Coroutine handle.
		/// </summary>
		public void StartCoroutine(IEnumerator routine) {
			Host.Call call = new Host.Call { owner = this, routine = routine };
			Host.calls.Add(call);
			Host.Resume(call);
		}
	}

	public class Transform : Component {
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		// Setting the parent keeps the world position, rotation and scale.
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 p = position, s = lossyScale;
				Quaternion r = rotation;
				Detach();
				parentTransform = value;
				value?.children.Add(this);
				position = p;
				rotation = r;
				localScale = value is null ? s : Vector3.Scale(s, Inverse(value.lossyScale));
			}
		}

		internal void Detach() {
			parentTransform?.children.Remove(this);
			parentTransform = null;
		}

		public Vector3 lossyScale { get { return parentTransform is null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); } }

		public Vector3 position {
			get { return parentTransform is null ? localPosition : parentTransform.TransformPoint(localPosition); }
			set { localPosition = parentTransform is null ? value : parentTransform.InverseTransformPoint(value); }
		}

		public Quaternion rotation {
			get { return parentTransform is null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform is null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		public Vector3 TransformPoint(Vector3 position) {
			Vector3 p = localPosition + localRotation * Vector3.Scale(localScale, position);
			return parentTransform is null ? p : parentTransform.TransformPoint(p);
		}

		public Vector3 InverseTransformPoint(Vector3 position) {
			if (!(parentTransform is null)) position = parentTransform.InverseTransformPoint(position);
			return Vector3.Scale(Quaternion.Inverse(localRotation) * (position - localPosition), Inverse(localScale));
		}

		public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }

		public void LookAt(Vector3 worldPosition) {
			if ((worldPosition - position).sqrMagnitude > 0) rotation = Quaternion.LookRotation(worldPosition - position);
		}

		public void RotateAround(Vector3 point, Vector3 axis, float angle) {
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}

		static Vector3 Inverse(Vector3 v) { return new Vector3(1 / v.x, 1 / v.y, 1 / v.z); }
	}
}
