// Stand-in for the Unity player's own loop, which the game never calls by name: it sends the
// MonoBehaviour messages (Awake, OnEnable, Start, FixedUpdate, Update, LateUpdate, OnDisable,
// OnDestroy) frame by frame, runs coroutines and Invoke, destroys at the end of the frame, clones on
// Instantiate, makes blank placeholders for what scenes and prefabs would hold, and loads a scene by
// name. The host and the tests drive it with Step and LoadScene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineHost
	{
		/// <summary>How deep blank placeholders fill the serialized references of blank components.</summary>
		const int BLANK_DEPTH = 4;

		static readonly List<GameObject> sObjects = new List<GameObject>();
		static readonly List<MonoBehaviour> sBehaviours = new List<MonoBehaviour>();
		static readonly List<Coroutine> sCoroutines = new List<Coroutine>();
		static readonly List<(MonoBehaviour owner, string method, float time, int frame)> sInvokes = new List<(MonoBehaviour, string, float, int)>();
		static readonly List<(Object obj, float time)> sDestroyQueue = new List<(Object, float)>();
		static readonly Dictionary<(Type, string), MethodInfo> sMethods = new Dictionary<(Type, string), MethodInfo>();
		static string sPendingScene;
		static float sFixedTime;

		/// <summary>Every exception that a message threw; Unity logs them and goes on, and so does this.</summary>
		public static readonly List<Exception> Errors = new List<Exception>();

		/// <summary>The root object of the scene that loaded last, or null.</summary>
		public static GameObject SceneRoot { get; private set; }

		internal static IEnumerable<GameObject> SceneObjects() { return sObjects.Where(o => !o.mDestroyed).ToArray(); }
		internal static void Register(GameObject go) { go.mInScene = true; sObjects.Add(go); }

		#region Messages

		internal static MethodInfo FindMethod(Type type, string name)
		{
			if (sMethods.TryGetValue((type, name), out MethodInfo m)) return m;
			for (Type t = type; t != null && m == null; t = t.BaseType)
			{
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(x => x.Name == name && x.GetParameters().Length <= 1)
					.OrderByDescending(x => x.GetParameters().Length).FirstOrDefault();
			}
			sMethods[(type, name)] = m;
			return m;
		}

		/// <summary>Calls the named method if the behaviour has it; false if it has none.</summary>
		internal static bool Call(MonoBehaviour mb, string name, object arg = null)
		{
			MethodInfo m = FindMethod(mb.GetType(), name);
			if (m == null) return false;
			try
			{
				ParameterInfo[] ps = m.GetParameters();
				object result = m.Invoke(mb, ps.Length == 0 ? null : new[] { arg });
				if (result is IEnumerator routine) StartCoroutine(mb, routine);
			}
			catch (TargetInvocationException e)
			{
				Report(e.InnerException);
			}
			return true;
		}

		static void Report(Exception e)
		{
			Errors.Add(e);
			Console.WriteLine("Exception: " + e);
		}

		#endregion

		#region Lifecycle

		internal static Component AddComponent(GameObject go, Type type, bool blank)
		{
			foreach (RequireComponent req in type.GetCustomAttributes<RequireComponent>(true))
			{
				if (go.GetComponent(req.m_Type0) == null) AddComponent(go, req.m_Type0, blank);
			}
			if (typeof(Transform).IsAssignableFrom(type)) return type.IsInstanceOfType(go.transform) ? go.transform : ReplaceTransform(go, type);
			Component c = (Component)Activator.CreateInstance(type);
			c.mGameObject = go;
			// Unity's serializer starts a new component's arrays, lists and strings empty; a blank's references are blank objects too.
			FillBlank(c, go, blank ? go.mBlankDepth : BLANK_DEPTH);
			go.mComponents.Add(c);
			if (c is MonoBehaviour mb) sBehaviours.Add(mb);
			RefreshTree(go);
			return c;
		}

		/// <summary>A RectTransform takes the place of the object's plain Transform, keeping its place in the tree.</summary>
		static Transform ReplaceTransform(GameObject go, Type type)
		{
			Transform old = go.transform, t = (Transform)Activator.CreateInstance(type);
			t.mGameObject = go;
			t.CopyLocal(old);
			t.mParent = old.mParent;
			if (old.mParent != null) old.mParent.mChildren[old.mParent.mChildren.IndexOf(old)] = t;
			foreach (Transform child in old.mChildren) child.mParent = t;
			t.mChildren.AddRange(old.mChildren);
			go.mComponents[go.mComponents.IndexOf(old)] = t;
			go.mTransform = t;
			return t;
		}

		/// <summary>Sends Awake, OnEnable and OnDisable to the behaviours of a tree whose active state changed.</summary>
		internal static void RefreshTree(GameObject root)
		{
			if (!root.mInScene || root.mDestroyed) return;
			List<GameObject> tree = new List<GameObject>();
			Gather(root, tree);
			foreach (GameObject go in tree)
			{
				foreach (Component c in go.mComponents.ToArray())
				{
					if (c is MonoBehaviour mb) Refresh(mb);
				}
			}
		}

		static void Gather(GameObject go, List<GameObject> list)
		{
			list.Add(go);
			foreach (Transform child in go.transform.Children()) Gather(child.gameObject, list);
		}

		static void Refresh(MonoBehaviour mb)
		{
			if (mb.mDestroyed || mb.gameObject == null) return;
			bool active = mb.gameObject.activeInHierarchy;
			if (active && !mb.mAwoken)
			{
				mb.mAwoken = true;
				Call(mb, "Awake");
			}
			bool on = active && mb.enabled && !mb.mDestroyed;
			if (on && !mb.mOnEnableCalled)
			{
				mb.mOnEnableCalled = true;
				Call(mb, "OnEnable");
			}
			else if (!on && mb.mOnEnableCalled)
			{
				mb.mOnEnableCalled = false;
				Call(mb, "OnDisable");
			}
			if (!active) StopCoroutines(mb, null);
		}

		static bool Live(MonoBehaviour mb) { return !mb.mDestroyed && mb.mOnEnableCalled; }

		static void RunStarts()
		{
			foreach (MonoBehaviour mb in sBehaviours.ToArray())
			{
				if (!mb.mStarted && Live(mb))
				{
					mb.mStarted = true;
					// Unity sends OnApplicationPause(false) as each object starts, after its Awake.
					Call(mb, "OnApplicationPause", false);
					Call(mb, "Start");
				}
			}
		}

		static void Send(string message)
		{
			foreach (MonoBehaviour mb in sBehaviours.ToArray())
			{
				if (mb.mStarted && Live(mb)) Call(mb, message);
			}
		}

		#endregion

		#region Frame loop

		/// <summary>Runs one frame of the given length in seconds, as Unity's player loop does.</summary>
		public static void Step(float dt)
		{
			float scaled = dt * Time.timeScale;
			Time.time += scaled;
			Time.frameCount++;
			RunStarts();

			sFixedTime += scaled;
			while (sFixedTime >= Time.fixedDeltaTime)
			{
				sFixedTime -= Time.fixedDeltaTime;
				Time.deltaTime = Time.fixedDeltaTime;
				Send("FixedUpdate");
			}
			Time.deltaTime = scaled;
			RunStarts();
			Send("Update");
			RunInvokes();
			RunCoroutines(false);
			Send("LateUpdate");
			RunCoroutines(true);
			Input.sDown.Clear();
			Input.sMouseDown = false;
			RunDestroyQueue();
			if (sPendingScene != null)
			{
				string name = sPendingScene;
				sPendingScene = null;
				LoadScene(name);
			}
		}

		/// <summary>Runs frames of 1/60 s for the given seconds.</summary>
		public static void Run(float seconds)
		{
			for (float t = 0; t < seconds - 1e-4f; t += 1f / 60f) Step(1f / 60f);
		}

		/// <summary>The app goes to the background (true) or comes back (false): OnApplicationPause.</summary>
		public static void ApplicationPause(bool paused)
		{
			foreach (MonoBehaviour mb in sBehaviours.ToArray())
			{
				if (Live(mb)) Call(mb, "OnApplicationPause", paused);
			}
		}

		/// <summary>Presses a key for the next frame.</summary>
		public static void PressKey(KeyCode key) { Input.sDown.Add(key); }

		/// <summary>The finger (mouse button 0) goes down or moves to a screen point (held), or lifts, for the next frame.</summary>
		public static void Touch(Vector3 position, bool held)
		{
			Input.mousePosition = position;
			Input.sMouseDown |= held && !Input.sMouseHeld;
			Input.sMouseHeld = held;
		}

		#endregion

		#region Coroutines and Invoke

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine co = new Coroutine(owner, routine);
			Advance(co);
			if (!co.mDone) sCoroutines.Add(co);
			return co;
		}

		static void Advance(Coroutine co)
		{
			try
			{
				if (!co.mRoutine.MoveNext()) { co.mDone = true; return; }
			}
			catch (Exception e)
			{
				co.mDone = true;
				Report(e);
				return;
			}
			object wait = co.mRoutine.Current;
			if (wait is IEnumerator nested) wait = StartCoroutine(co.mOwner, nested);
			co.mWait = wait;
			co.mResumeFrame = Time.frameCount;
			if (wait is WaitForSeconds w) co.mResumeTime = Time.time + w.mSeconds;
		}

		static void RunCoroutines(bool endOfFrame)
		{
			foreach (Coroutine co in sCoroutines.ToArray())
			{
				if (co.mDone || co.mOwner.mDestroyed) { co.mDone = true; continue; }
				bool ready;
				if (co.mWait is WaitForEndOfFrame) ready = endOfFrame;
				else if (endOfFrame) ready = false;
				// The wait starts at the end of the frame it was yielded in, so it never ends in that frame.
				else if (co.mWait is WaitForSeconds) ready = Time.time >= co.mResumeTime - 1e-5f && Time.frameCount > co.mResumeFrame;
				else if (co.mWait is Coroutine inner) ready = inner.mDone;
				else ready = Time.frameCount > co.mResumeFrame;
				if (ready) Advance(co);
			}
			sCoroutines.RemoveAll(c => c.mDone);
		}

		internal static void StopCoroutines(MonoBehaviour owner, IEnumerator routine)
		{
			foreach (Coroutine co in sCoroutines)
			{
				if (co.mOwner == owner && (routine == null || co.mRoutine == routine)) co.mDone = true;
			}
		}

		internal static void AddInvoke(MonoBehaviour owner, string method, float time)
		{
			sInvokes.Add((owner, method, Time.time + time, Time.frameCount));
		}

		internal static void CancelInvoke(MonoBehaviour owner, string method)
		{
			sInvokes.RemoveAll(i => i.owner == (object)owner && (method == null || i.method == method));
		}

		static void RunInvokes()
		{
			foreach (var inv in sInvokes.ToArray())
			{
				if (inv.owner.mDestroyed) { sInvokes.Remove(inv); continue; }
				if (Time.time >= inv.time - 1e-5f && Time.frameCount > inv.frame && sInvokes.Remove(inv))
				{
					Call(inv.owner, inv.method);
				}
			}
		}

		#endregion

		#region Destroy

		internal static void QueueDestroy(Object obj, float t) { sDestroyQueue.Add((obj, Time.time + t)); }

		static void RunDestroyQueue()
		{
			foreach (var d in sDestroyQueue.ToArray())
			{
				if (Time.time >= d.time - 1e-5f)
				{
					sDestroyQueue.Remove(d);
					if (d.obj) DestroyNow(d.obj);
				}
			}
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj is GameObject go)
			{
				List<GameObject> tree = new List<GameObject>();
				Gather(go, tree);
				foreach (GameObject g in tree)
				{
					// Behaviours first: in OnDestroy the object's other components are still there.
					foreach (Component c in g.mComponents.OrderBy(c => !(c is MonoBehaviour)).ToArray()) DestroyComponent(c);
					g.mDestroyed = true;
				}
				if (go.transform.mParent != null) go.transform.mParent.mChildren.Remove(go.transform);
				sObjects.RemoveAll(o => o.mDestroyed);
			}
			else if (obj is Transform)
			{
				Debug.LogError("Destroying the transform component is not allowed.");
			}
			else if (obj is Component c)
			{
				DestroyComponent(c);
				c.gameObject.mComponents.Remove(c);
			}
			else
			{
				obj.mDestroyed = true;
			}
		}

		static void DestroyComponent(Component c)
		{
			if (c is MonoBehaviour mb)
			{
				if (mb.mOnEnableCalled)
				{
					mb.mOnEnableCalled = false;
					Call(mb, "OnDisable");
				}
				if (mb.mAwoken) Call(mb, "OnDestroy");
				StopCoroutines(mb, null);
				CancelInvoke(mb, null);
				sBehaviours.Remove(mb);
			}
			c.mDestroyed = true;
		}

		#endregion

		#region Scenes

		internal static void RequestLoad(string name) { sPendingScene = name; }

		/// <summary>
		/// Loads a scene: every object not kept by DontDestroyOnLoad goes, then the scene's root comes,
		/// the class named Scene_&lt;name&gt;, as a blank placeholder, and live behaviours get
		/// OnLevelWasLoaded. The scene files are not in the project, so a scene that no class roots
		/// loads empty.
		/// </summary>
		public static GameObject LoadScene(string name)
		{
			foreach (GameObject go in SceneObjects())
			{
				if (go.transform.parent == null && !go.mDontDestroy) DestroyNow(go);
			}
			sDestroyQueue.Clear();
			Application.loadedLevelName = name;
			Type root = AppDomain.CurrentDomain.GetAssemblies()
				.Select(a => a.GetType("Scene_" + name, false)).FirstOrDefault(t => t != null);
			Console.WriteLine("[scene] " + name + (root == null ? " (no root class in src/: loaded empty)" : string.Empty));
			SceneRoot = root == null ? null : CreateBlank(root, root.Name);
			// Unity 4's OnLevelWasLoaded; no build index is kept, so it is 0 and loadedLevelName names the scene.
			foreach (MonoBehaviour mb in sBehaviours.ToArray()) if (Live(mb)) Call(mb, "OnLevelWasLoaded", 0);
			return SceneRoot;
		}

		/// <summary>Destroys every object, the kept ones too, and clears the clock: a fresh start.</summary>
		public static void Reset()
		{
			foreach (GameObject go in SceneObjects())
			{
				if (go.transform.parent == null) DestroyNow(go);
			}
			sDestroyQueue.Clear();
			sCoroutines.Clear();
			sInvokes.Clear();
			sPendingScene = null;
			Input.sMouseHeld = Input.sMouseDown = false;
			Errors.Clear();
			Time.time = 0;
			Time.frameCount = 0;
			Time.timeScale = 1;
			sFixedTime = 0;
		}

		#endregion

		#region Blank placeholders

		/// <summary>Makes a live object that carries a blank component of the type, as a scene would hold it.</summary>
		public static GameObject CreateBlank(Type component, string name)
		{
			return MakeBlank(name, component, true, null, 0);
		}

		internal static GameObject MakeBlank(string name, Type component, bool inScene, Transform parent, int depth)
		{
			GameObject go = new GameObject(name, false) { mBlank = true, mBlankDepth = depth };
			if (parent != null) go.transform.SetParent(parent, false);
			if (inScene) Register(go);
			if (component != null && component != typeof(Transform)) go.GetComponent(component);
			return go;
		}

		static bool Serialized(FieldInfo f)
		{
			if (f.IsStatic || f.IsInitOnly || f.IsLiteral || f.IsDefined(typeof(NonSerializedAttribute), false)) return false;
			if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) return false;
			return SerializableType(f.FieldType);
		}

		static bool SerializableType(Type t)
		{
			if (t.IsArray) return t.GetArrayRank() == 1 && SerializableType(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return SerializableType(t.GetGenericArguments()[0]);
			if (t.IsPrimitive || t.IsEnum || t == typeof(string)) return true;
			if (typeof(Object).IsAssignableFrom(t)) return true;
			if (t.Namespace == "UnityEngine" && t.IsValueType) return true;
			return t.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(t) && !t.IsGenericType && t != typeof(object);
		}

		static IEnumerable<FieldInfo> SerializedFields(Type type)
		{
			for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (Serialized(f)) yield return f;
				}
			}
		}

		/// <summary>Each serialized reference becomes a blank object, each array or list an empty one.</summary>
		static void FillBlank(object target, GameObject owner, int depth)
		{
			foreach (FieldInfo f in SerializedFields(target.GetType()))
			{
				object v = f.GetValue(target);
				Type t = f.FieldType;
				if (v is Array arr && typeof(Object).IsAssignableFrom(t.GetElementType()))
				{
					for (int i = 0; i < arr.Length; i++)
					{
						if (arr.GetValue(i) == null) arr.SetValue(BlankValue(t.GetElementType(), f.Name + i, owner, depth), i);
					}
				}
				if (v != null && !(v is Object o && !o)) continue;
				if (t.IsArray) f.SetValue(target, Array.CreateInstance(t.GetElementType(), 0));
				else if (t.IsGenericType) f.SetValue(target, Activator.CreateInstance(t));
				else if (t == typeof(string)) f.SetValue(target, string.Empty);
				else if (typeof(Object).IsAssignableFrom(t)) f.SetValue(target, BlankValue(t, f.Name, owner, depth));
				else if (t.IsClass && t.GetConstructor(Type.EmptyTypes) != null)
				{
					object inner = Activator.CreateInstance(t);
					FillBlank(inner, owner, depth);
					f.SetValue(target, inner);
				}
			}
		}

		static Object BlankValue(Type t, string name, GameObject owner, int depth)
		{
			if (depth >= BLANK_DEPTH || t.IsAbstract) return null;
			if (t == typeof(GameObject)) return MakeBlank(name, null, owner.mInScene, owner.transform, depth + 1);
			if (typeof(Component).IsAssignableFrom(t))
			{
				// Named after its class, as a scene object holding that component would be.
				GameObject go = MakeBlank(t.Name, t, owner.mInScene, owner.transform, depth + 1);
				return go.GetComponent(t);
			}
			if (t.GetConstructor(Type.EmptyTypes) == null) return null;
			Object asset = (Object)Activator.CreateInstance(t);
			asset.name = name;
			return asset;
		}

		#endregion

		#region Instantiate

		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject src = original as GameObject ?? (original as Component)?.gameObject;
			if (src == null) return (Object)Activator.CreateInstance(original.GetType());
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CloneTree(src, map);
			copy.name = src.name + "(Clone)";
			copy.transform.position = position ?? src.transform.position;
			copy.transform.rotation = rotation ?? src.transform.rotation;
			foreach (var pair in map.ToArray())
			{
				if (pair.Key is Component from) CopyFields(from, pair.Value, map);
			}
			List<GameObject> tree = new List<GameObject>();
			Gather(copy, tree);
			foreach (GameObject go in tree) Register(go);
			RefreshTree(copy);
			return map[original];
		}

		static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(src.name, false)
			{
				mActiveSelf = src.mActiveSelf, tag = src.tag, layer = src.layer, isStatic = src.isStatic,
				mBlank = src.mBlank, mBlankDepth = src.mBlankDepth
			};
			if (src.transform.GetType() != typeof(Transform)) ReplaceTransform(go, src.transform.GetType());
			map[src] = go;
			map[src.transform] = go.transform;
			go.transform.CopyLocal(src.transform);
			foreach (Component c in src.mComponents)
			{
				if (c is Transform) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType());
				n.mGameObject = go;
				go.mComponents.Add(n);
				if (n is MonoBehaviour mb) sBehaviours.Add(mb);
				map[c] = n;
			}
			foreach (Transform child in src.transform.Children())
			{
				GameObject cc = CloneTree(child.gameObject, map);
				cc.transform.mParent = go.transform;
				go.transform.mChildren.Add(cc.transform);
			}
			return go;
		}

		static void CopyFields(object from, object to, Dictionary<Object, Object> map)
		{
			foreach (FieldInfo f in SerializedFields(from.GetType())) f.SetValue(to, CopyValue(f.GetValue(from), map));
		}

		static object CopyValue(object v, Dictionary<Object, Object> map)
		{
			if (v == null || v is string || v.GetType().IsValueType) return v;
			if (v is Object o) return map.TryGetValue(o, out Object m) ? m : o;
			if (v is Array arr)
			{
				Array n = Array.CreateInstance(arr.GetType().GetElementType(), arr.Length);
				for (int i = 0; i < arr.Length; i++) n.SetValue(CopyValue(arr.GetValue(i), map), i);
				return n;
			}
			if (v is IList list)
			{
				IList n = (IList)Activator.CreateInstance(v.GetType());
				foreach (object e in list) n.Add(CopyValue(e, map));
				return n;
			}
			object copy = Activator.CreateInstance(v.GetType());
			CopyFields(v, copy, map);
			return copy;
		}

		#endregion
	}
}
