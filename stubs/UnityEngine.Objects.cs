// A plain stand-in of the Unity engine (objects, components, hierarchy, lifecycle) for running the
// game's scripts without Unity: no rendering or physics, only what the scripts rely on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
	/// <summary>Base of everything the engine owns; a destroyed object compares equal to null.</summary>
	public class Object
	{
		internal bool _destroyed;
		string _name = "";

		public virtual string name { get => _name; set => _name = value; }

		public static bool operator ==(Object x, Object y)
		{
			bool xNull = x is null || x._destroyed, yNull = y is null || y._destroyed;
			if (xNull || yNull) return xNull && yNull;
			return ReferenceEquals(x, y);
		}

		public static bool operator !=(Object x, Object y) => !(x == y);

		public override bool Equals(object other) => other is Object o ? this == o : other is null && _destroyed;

		public override int GetHashCode() => base.GetHashCode();

		public override string ToString() => name + " (" + GetType().FullName + ")";

		/// <summary>Removes the object at the end of the frame (OnDisable, OnDestroy).</summary>
		public static void Destroy(Object obj)
		{
			if (!(obj is null) && !obj._destroyed && !EngineHost.PendingDestroy.Contains(obj))
				EngineHost.PendingDestroy.Add(obj);
		}

		/// <summary>
		/// Does nothing here; in Unity it keeps the target's root object alive when a new scene
		/// loads.
		/// </summary>
		public static void DontDestroyOnLoad(Object target) { }

		/// <summary>Copies the whole hierarchy; references inside it point to the copies.</summary>
		public static T Instantiate<T>(T original) where T : Object
		{
			GameObject source = original as GameObject ?? (original as Component)?.gameObject;
			// Only a GameObject or a component can be copied here, and anything else, such as a
			// material, throws NotSupportedException. Unity clones any Object, and for a null
			// original it throws ArgumentException, where this stub throws NotSupportedException.
			if (source == null) throw new NotSupportedException("Instantiate of " + original);
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject copy = Cloner.Shell(source, map);
			copy.name = source.name + "(Clone)";
			foreach (KeyValuePair<object, object> pair in map)
				if (pair.Key is Component c)
					Cloner.CopyFields(c, (Component)pair.Value, map);
			if (copy.IsLive) GameObject.ActivationChanged(copy, true);
			return (T)map[original];
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			T[] all = FindObjectsOfType<T>(false);
			return all.Length > 0 ? all[0] : null;
		}

		public static T[] FindObjectsOfType<T>(bool includeInactive) where T : Object
		{
			var found = new List<T>();
			foreach (GameObject go in EngineHost.Objects)
			{
				if (go._destroyed || go.IsAsset || !(includeInactive || go.activeInHierarchy)) continue;
				if (go is T g) found.Add(g);
				foreach (Component c in go._components)
					if (c is T t) found.Add(t);
			}
			return found.ToArray();
		}
	}

	/// <summary>An object of the scene: a name, a tag, an active flag, components and a Transform.</summary>
	public sealed class GameObject : Object
	{
		internal readonly List<Component> _components = new List<Component>();
		internal bool _activeSelf = true;
		internal bool _asset;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform._gameObject = this;
			_components.Add(transform);
			EngineHost.Objects.Add(this);
		}

		public Transform transform { get; }
		public GameObject gameObject => this;
		public string tag { get; set; } = "Untagged";
		public bool activeSelf => _activeSelf;
		public bool activeInHierarchy => _activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		internal bool IsAsset => transform.parent == null ? _asset : transform.parent.gameObject.IsAsset;
		internal bool IsLive => !_destroyed && activeInHierarchy && !IsAsset;

		public bool CompareTag(string tag) => this.tag == tag;

		public void SetActive(bool value)
		{
			if (_activeSelf == value) return;
			bool was = IsLive;
			_activeSelf = value;
			if (was != IsLive) ActivationChanged(this, !was);
		}

		/// <summary>Awake (first time) and OnEnable, or OnDisable and coroutines stopped, down the hierarchy.</summary>
		internal static void ActivationChanged(GameObject go, bool live)
		{
			foreach (Component c in go._components.ToArray())
			{
				if (!(c is MonoBehaviour b) || b._destroyed) continue;
				if (live)
				{
					if (!b._awoken) { b._awoken = true; b.Message("Awake"); }
					if (b.enabled && go.IsLive) b.Message("OnEnable");
				}
				else
				{
					if (b._awoken && b.enabled) b.Message("OnDisable");
					b.StopAllCoroutines();
				}
			}
			foreach (Transform child in go.transform._children.ToArray())
				if (child.gameObject._activeSelf) ActivationChanged(child.gameObject, live);
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes<RequireComponent>(true))
				if (GetComponent(r.m_Type0) == null) AddComponent(r.m_Type0);
			Component c = AddRaw(type);
			Cloner.FillSerialized(c);
			if (c is MonoBehaviour b && IsLive)
			{
				b._awoken = true;
				b.Message("Awake");
				if (b.enabled && IsLive) b.Message("OnEnable");
			}
			return c;
		}

		internal Component AddRaw(Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			c._gameObject = this;
			_components.Add(c);
			return c;
		}

		public Component GetComponent(Type type) => _components.Find(c => type.IsInstanceOfType(c));

		public T GetComponent<T>()
		{
			foreach (Component c in _components)
				if (c is T t) return t;
			return default;
		}

		public T GetComponentInChildren<T>(bool includeInactive = false)
		{
			T[] all = GetComponentsInChildren<T>(includeInactive);
			return all.Length > 0 ? all[0] : default;
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			var found = new List<T>();
			Collect(this, includeInactive, found);
			return found.ToArray();
		}

		static void Collect<T>(GameObject go, bool includeInactive, List<T> found)
		{
			if (!includeInactive && !go.activeInHierarchy) return;
			foreach (Component c in go._components)
				if (c is T t) found.Add(t);
			foreach (Transform child in go.transform._children)
				Collect(child.gameObject, includeInactive, found);
		}

		/// <summary>The first active scene object with that name.</summary>
		public static GameObject Find(string name) => EngineHost.Objects.Find(go => go.name == name && go.IsLive);

		/// <summary>Calls the method of that name on every behaviour of the object (by reflection).</summary>
		public void SendMessage(string methodName, object value = null)
		{
			// A message that no behaviour has is ignored silently here; Unity's SendMessage, with
			// its default RequireReceiver option, logs an error when nothing receives it.
			foreach (Component c in _components.ToArray())
				if (c is MonoBehaviour b) b.Message(methodName, value);
		}
	}

	/// <summary>A part of a GameObject.</summary>
	public class Component : Object
	{
		internal GameObject _gameObject;

		public GameObject gameObject => _gameObject;
		public Transform transform => _gameObject.transform;
		public override string name { get => _gameObject.name; set => _gameObject.name = value; }
		public T GetComponent<T>() => _gameObject.GetComponent<T>();
		public T GetComponentInChildren<T>(bool includeInactive = false) => _gameObject.GetComponentInChildren<T>(includeInactive);
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) => _gameObject.GetComponentsInChildren<T>(includeInactive);
	}

	/// <summary>A component that can be switched on and off.</summary>
	public class Behaviour : Component
	{
		internal bool _enabled = true;

		public bool enabled
		{
			get => _enabled;
			set
			{
				if (_enabled == value) return;
				_enabled = value;
				if (this is MonoBehaviour b && b._awoken && _gameObject.IsLive)
					b.Message(value ? "OnEnable" : "OnDisable");
			}
		}

	}

	/// <summary>Base of the game's scripts: messages by name, coroutines.</summary>
	public class MonoBehaviour : Behaviour
	{
		internal bool _awoken, _started;
		internal readonly List<Coroutine> _coroutines = new List<Coroutine>();
		static readonly Dictionary<(Type, string), MethodInfo> Methods = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>Calls a message method (private ones too) if the script has it; returns its result.</summary>
		internal object Message(string method, object arg = null)
		{
			var key = (GetType(), method);
			if (!Methods.TryGetValue(key, out MethodInfo m))
			{
				for (Type t = GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
					m = Array.Find(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly),
						x => x.Name == method && x.GetParameters().Length <= 1);
				Methods[key] = m;
			}
			if (m == null) return null;
			object result = m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { arg });
			if (result is IEnumerator routine) StartCoroutine(routine);
			return result;
		}

		/// <summary>Runs the routine to its first yield now; null (and an error line) if the object is inactive.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (!_gameObject.IsLive)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
				return null;
			}
			var c = new Coroutine(this, routine);
			_coroutines.Add(c);
			EngineHost.Coroutines.Add(c);
			c.Step();
			return c;
		}

		public void StopCoroutine(Coroutine routine)
		{
			if (routine != null && routine.Owner == this) routine.Stop();
		}

		public void StopAllCoroutines()
		{
			foreach (Coroutine c in _coroutines.ToArray()) c.Stop();
		}
	}

	/// <summary>Position, rotation and scale, and the parent/child hierarchy.</summary>
	public class Transform : Component, IEnumerable
	{
		internal readonly List<Transform> _children = new List<Transform>();
		Transform _parent;

		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = Vector3.one;

		public Transform parent { get => _parent; set => SetParent(value); }
		public int childCount => _children.Count;
		public Transform GetChild(int index) => _children[index];
		public IEnumerator GetEnumerator() => _children.ToArray().GetEnumerator();

		/// <summary>
		/// Scales multiply axis by axis here and ignore rotations. With a rotated ancestor and
		/// uneven scale, the position and lossy scale here differ from Unity's, which come from
		/// full transform matrices that can skew. With uniform scales or no rotation they agree.
		/// </summary>
		Vector3 LossyScale => _parent == null ? localScale : Vector3.Scale(_parent.LossyScale, localScale);

		public Vector3 position
		{
			get => _parent == null ? localPosition : _parent.position + _parent.rotation * Vector3.Scale(_parent.LossyScale, localPosition);
			set => localPosition = _parent == null ? value : Vector3.Divide(Quaternion.Inverse(_parent.rotation) * (value - _parent.position), _parent.LossyScale);
		}

		public Quaternion rotation
		{
			get => _parent == null ? localRotation : _parent.rotation * localRotation;
			set => localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value;
		}

		public void SetParent(Transform parent) => SetParent(parent, true);

		public void SetParent(Transform parent, bool worldPositionStays)
		{
			Vector3 pos = position, scale = LossyScale;
			Quaternion rot = rotation;
			bool was = _gameObject.IsLive;
			Attach(parent);
			if (worldPositionStays)
			{
				position = pos;
				rotation = rot;
				localScale = _parent == null ? scale : Vector3.Divide(scale, _parent.LossyScale);
			}
			if (was != _gameObject.IsLive) GameObject.ActivationChanged(_gameObject, !was);
		}

		internal void Attach(Transform parent)
		{
			_parent?._children.Remove(this);
			_parent = parent;
			parent?._children.Add(this);
		}

		/// <summary>The child with that name ("a/b" goes down the path), or null.</summary>
		public Transform Find(string n)
		{
			Transform t = this;
			foreach (string part in n.Split('/'))
				if ((t = t._children.Find(c => c.name == part)) == null) return null;
			return t;
		}

		public void Rotate(float xAngle, float yAngle, float zAngle) => localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);
		public void Rotate(Vector3 axis, float angle) => localRotation = localRotation * Quaternion.AngleAxis(angle, axis);
	}

	/// <summary>Makes a private field scene data (the host fills it).</summary>
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	/// <summary>AddComponent of the marked script adds the required component first.</summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0;
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
	}

	/// <summary>Field copying of Instantiate (engine state, and the scripts' serialized fields: the copy's
	/// other fields start from their initializers, as in Unity), and "serialized fields are never null".</summary>
	static class Cloner
	{
		const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		internal static GameObject Shell(GameObject source, Dictionary<object, object> map)
		{
			var copy = new GameObject(source.name) { tag = source.tag, _activeSelf = source._activeSelf };
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component c in source._components)
				if (!(c is Transform)) map[c] = copy.AddRaw(c.GetType());
			foreach (Transform child in source.transform._children)
				Shell(child.gameObject, map).transform.Attach(copy.transform);
			return copy;
		}

		/// <summary>A field of a script that Unity serializes: public or [SerializeField], not [NonSerialized].</summary>
		static bool Serialized(FieldInfo f) => !f.IsDefined(typeof(NonSerializedAttribute)) && (f.IsPublic || f.IsDefined(typeof(SerializeField)));

		static bool IsEngineBase(Type t) => t == typeof(MonoBehaviour) || t == typeof(Behaviour) || t == typeof(Component) || t == typeof(Transform);

		internal static void CopyFields(Component from, Component to, Dictionary<object, object> map)
		{
			if (from is Behaviour b) ((Behaviour)to)._enabled = b._enabled;
			// Readonly fields that pass Serialized are copied too; Unity's serializer skips
			// readonly fields, so in Unity the copy keeps their initializer values.
			for (Type t = from.GetType(); !IsEngineBase(t); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(Fields))
					if ((t.Assembly == typeof(Object).Assembly || Serialized(f)) && !typeof(Delegate).IsAssignableFrom(f.FieldType))
						f.SetValue(to, Copy(f.GetValue(from), map));
			// Each copied renderer gets a material of its own here; in Unity the clone's
			// sharedMaterial is the same material as the original's.
			if (to is Renderer r && r._sharedMaterial != null) r._sharedMaterial = new Material(r._sharedMaterial);
		}

		static object Copy(object v, Dictionary<object, object> map)
		{
			switch (v)
			{
				case null: case string _: case ValueType _: return v;
				case Object o: return map.TryGetValue(o, out object mapped) ? mapped : o;
				case UnityEventBase e: return Activator.CreateInstance(e.GetType(), true);
				case Array a:
					var array = (Array)a.Clone();
					for (int i = 0; i < array.Length; i++) array.SetValue(Copy(a.GetValue(i), map), i);
					return array;
				case IList list when v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>):
					var newList = (IList)Activator.CreateInstance(v.GetType());
					foreach (object item in list) newList.Add(Copy(item, map));
					return newList;
				// Dictionaries are copied entry by entry here. Unity does not serialize
				// dictionaries, so in Unity a clone's dictionary field holds only what its
				// initializer made.
				case IDictionary dict:
					var newDict = (IDictionary)Activator.CreateInstance(v.GetType());
					foreach (DictionaryEntry entry in dict) newDict[entry.Key] = Copy(entry.Value, map);
					return newDict;
			}
			Type type = v.GetType();
			if (!type.IsDefined(typeof(SerializableAttribute), false) || type.Namespace?.StartsWith("System") == true) return v;
			object copy = Activator.CreateInstance(type, true);
			for (Type t = type; t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(Fields))
					f.SetValue(copy, Copy(f.GetValue(v), map));
			return copy;
		}

		/// <summary>As Unity's serializer does: serialized strings, arrays, lists and serializable classes
		/// left null by a script get an empty value (Object references stay null).</summary>
		internal static void FillSerialized(Component c)
		{
			if (!(c is MonoBehaviour)) return;
			for (Type t = c.GetType(); !IsEngineBase(t); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(Fields))
				{
					Type ft = f.FieldType;
					if (f.IsInitOnly || !Serialized(f) || f.GetValue(c) != null) continue;
					if (ft == typeof(string)) f.SetValue(c, "");
					else if (ft.IsArray) f.SetValue(c, Array.CreateInstance(ft.GetElementType(), 0));
					else if (ft.IsClass && !ft.IsAbstract && !typeof(Object).IsAssignableFrom(ft) && !typeof(Delegate).IsAssignableFrom(ft)
						&& (ft.IsDefined(typeof(SerializableAttribute), false) || typeof(UnityEventBase).IsAssignableFrom(ft))
						&& ft.GetConstructor(Type.EmptyTypes) != null)
						f.SetValue(c, Activator.CreateInstance(ft));
				}
		}
	}
}
