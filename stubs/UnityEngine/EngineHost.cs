// Stand-in for the engine's own main loop: scenes, frames, messages, destroys and copies (engine stand-in; no engine runs here).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineHost
	{
		internal static readonly List<GameObject> s_objects = new List<GameObject>();   // live, non-asset
		static readonly Dictionary<string, Action> s_scenes = new Dictionary<string, Action>();
		internal static readonly Dictionary<string, GameObject> s_prefabs = new Dictionary<string, GameObject>();
		static readonly List<Object> s_toDestroy = new List<Object>();
		static readonly List<MonoBehaviour> s_pending = new List<MonoBehaviour>();
		static readonly List<Coroutine> s_coroutines = new List<Coroutine>();
		static readonly Dictionary<string, MethodInfo[]> s_methods = new Dictionary<string, MethodInfo[]>();
		static int s_buildDepth;
		static string s_pendingLoad;
		static AsyncOperation s_pendingOp;

		public static string LoadedScene { get; private set; }

		public static IEnumerable<GameObject> SceneObjects { get { return s_objects.ToArray(); } }

		public static void RegisterScene(string name, Action build) { s_scenes[name] = build; }

		internal static bool HasScene(string name) { return name != null && s_scenes.ContainsKey(name); }

		// Immediate load: every root object not kept by DontDestroyOnLoad is destroyed, then the scene is built.
		public static void LoadScene(string name)
		{
			if (!HasScene(name))
			{
				Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			// Unlike Unity, where a synchronous scene load finishes in the next frame, this
			// destroys the old roots and builds the new scene before returning.
			foreach (GameObject go in s_objects.ToArray())
				if (!go.m_destroyed && (object)go.transform.m_parent == null && !go.m_keep) DestroyNow(go);
			LoadedScene = name;
			Build(s_scenes[name]);
		}

		internal static AsyncOperation RequestLoad(string name)
		{
			AsyncOperation op = new AsyncOperation();
			if (!HasScene(name))
			{
				Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings.");
				return op;
			}
			s_pendingLoad = name;
			s_pendingOp = op;
			return op;
		}

		// While the build runs no Awake/OnEnable is sent; afterwards every active script gets them in creation order.
		public static void Build(Action build)
		{
			s_buildDepth++;
			try { build(); }
			finally
			{
				if (--s_buildDepth == 0)
				{
					MonoBehaviour[] pending = s_pending.ToArray();
					s_pending.Clear();
					foreach (MonoBehaviour mb in pending) DoWake(mb);
				}
			}
		}

		// An asset: not in the scene, gets no messages, survives loads; Resources.Load(resourcePath) returns it.
		public static GameObject CreatePrefab(string resourcePath, string name)
		{
			GameObject go = new GameObject(name);
			MakeAsset(go);
			s_prefabs[resourcePath] = go;
			return go;
		}

		internal static void MakeAsset(GameObject root)
		{
			foreach (GameObject go in Subtree(root)) go.m_asset = true;
			s_objects.RemoveAll(g => g.m_asset);
		}

		// Sends OnTriggerEnter2D(other) to the scripts on both objects.
		public static void Touch(Collider2D a, Collider2D b)
		{
			// Sent to both sides with no checks: unlike Unity, no isTrigger flag, Rigidbody2D or
			// real overlap is needed for OnTriggerEnter2D here.
			SendAll(a.gameObject, "OnTriggerEnter2D", b);
			SendAll(b.gameObject, "OnTriggerEnter2D", a);
		}

		static void SendAll(GameObject go, string method, object arg)
		{
			if (!go || !go.activeInHierarchy) return;
			foreach (Component c in go.m_components.ToArray())
				if (c is MonoBehaviour && !c.m_destroyed) Send((MonoBehaviour)c, method, arg, true);
		}

		// One frame.
		public static void Step(float deltaTime = 1f / 60f)
		{
			Time.BeginFrame(deltaTime);
			Input.BeginFrame();
			foreach (MonoBehaviour mb in Scripts()) Started(mb);
			double step = Time.fixedDeltaTime;
			// There is no cap on catch-up steps: a long frame runs as many fixed steps as fit,
			// where Unity limits the frame time by Time.maximumDeltaTime.
			while (step > 0 && Time.s_fixedTime + step <= Time.s_time + 1e-7)
			{
				Time.s_fixedTime += step;
				Time.s_inFixed = true;
				foreach (GameObject go in s_objects.ToArray())
				{
					// The only physics here: each active body moves by velocity times the step,
					// before FixedUpdate; Unity's 2D physics also applies gravity and collisions
					// and runs its step after FixedUpdate.
					Rigidbody2D body = go.GetComponent<Rigidbody2D>();
					if ((object)body == null || !go.activeInHierarchy) continue;
					Vector3 p = go.transform.position;
					go.transform.position = new Vector3(p.x + body.velocity.x * (float)step, p.y + body.velocity.y * (float)step, p.z);
				}
				foreach (MonoBehaviour mb in Scripts()) if (Started(mb)) Send(mb, "FixedUpdate", null, false);
				Time.s_inFixed = false;
			}
			foreach (MonoBehaviour mb in Scripts()) if (Started(mb)) Send(mb, "Update", null, false);
			foreach (Coroutine co in s_coroutines.ToArray())
			{
				if (co.m_done) continue;
				if (!co.m_owner || !co.m_owner.gameObject.activeInHierarchy) co.m_done = true;
				else if (Ready(co)) Advance(co);
			}
			s_coroutines.RemoveAll(c => c.m_done);
			foreach (MonoBehaviour mb in Scripts()) if (Started(mb)) Send(mb, "LateUpdate", null, false);
			// OnGUI is sent once a frame here, while Unity can call it several times a frame, once
			// per GUI event such as layout and repaint.
			foreach (MonoBehaviour mb in Scripts()) if (Started(mb)) Send(mb, "OnGUI", null, false);
			while (s_toDestroy.Count > 0)
			{
				Object[] list = s_toDestroy.ToArray();
				s_toDestroy.Clear();
				foreach (Object o in list) DestroyNow(o);
			}
			if (s_pendingLoad != null)
			{
				string name = s_pendingLoad;
				AsyncOperation op = s_pendingOp;
				s_pendingLoad = null;
				LoadScene(name);
				op.isDone = true;
			}
			Input.EndFrame();
		}

		// The application quits: every object, kept ones too, is destroyed, so each OnDestroy runs.
		public static void Quit()
		{
			// No OnApplicationQuit is sent before the objects go, unlike Unity, which sends it to
			// every script before quitting.
			foreach (GameObject go in s_objects.ToArray())
				if (!go.m_destroyed && (object)go.transform.m_parent == null) DestroyNow(go);
		}

		// For tests: destroys every object (kept ones too) and clears pending loads, time and input.
		public static void Reset()
		{
			Quit();
			foreach (GameObject go in s_objects) go.m_destroyed = true;
			s_objects.Clear();
			s_toDestroy.Clear();
			s_pending.Clear();
			s_coroutines.Clear();
			s_buildDepth = 0;
			s_pendingLoad = null;
			s_pendingOp = null;
			LoadedScene = null;
			Time.Reset();
			Application.quitRequested = false;
			Input.Reset();
		}

		// ---- lifecycle ----

		static List<MonoBehaviour> Scripts()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in s_objects)
				foreach (Component c in go.m_components)
					if (c is MonoBehaviour && ((MonoBehaviour)c).m_enableSent) list.Add((MonoBehaviour)c);
			return list;
		}

		// True when the script is active and enabled; sends Start the first time.
		static bool Started(MonoBehaviour mb)
		{
			if (!mb.m_enableSent || mb.m_destroyed) return false;
			if (!mb.m_started)
			{
				mb.m_started = true;
				Send(mb, "Start", null, false);
			}
			return mb.m_enableSent && !mb.m_destroyed;
		}

		internal static void Wake(MonoBehaviour mb)
		{
			if (s_buildDepth > 0) s_pending.Add(mb);
			else DoWake(mb);
		}

		static void DoWake(MonoBehaviour mb)
		{
			if (mb.m_destroyed || mb.gameObject.m_asset || !mb.gameObject.activeInHierarchy) return;
			if (!mb.m_awoken)
			{
				mb.m_awoken = true;
				Send(mb, "Awake", null, false);
			}
			if (mb.m_enabled && !mb.m_enableSent && !mb.m_destroyed && mb.gameObject.activeInHierarchy)
			{
				mb.m_enableSent = true;
				Send(mb, "OnEnable", null, false);
			}
		}

		internal static void Sleep(MonoBehaviour mb)
		{
			if (!mb.m_enableSent) return;
			mb.m_enableSent = false;
			Send(mb, "OnDisable", null, false);
		}

		internal static List<GameObject> Subtree(GameObject root)
		{
			List<GameObject> list = new List<GameObject> { root };
			for (int i = 0; i < list.Count; i++)
				foreach (Transform t in list[i].transform.m_children) list.Add(t.m_gameObject);
			return list;
		}

		// Runs an activation change and sends Awake/OnEnable or OnDisable where activeInHierarchy changed.
		internal static void ChangeActive(GameObject root, Action change)
		{
			List<GameObject> objs = Subtree(root);
			bool[] was = new bool[objs.Count];
			for (int i = 0; i < objs.Count; i++) was[i] = objs[i].activeInHierarchy;
			change();
			if (root.m_asset) return;
			for (int i = 0; i < objs.Count; i++)
			{
				if (objs[i].activeInHierarchy == was[i]) continue;
				foreach (Component c in objs[i].m_components.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if ((object)mb == null) continue;
					if (was[i]) { Sleep(mb); StopCoroutines(mb); }
					else Wake(mb);
				}
			}
		}

		// Null, empty or never-set public / [SerializeField] List, array and string fields start empty.
		internal static void InitSerialized(Component c)
		{
			for (Type t = c.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				{
					if (!IsSerialized(f) || f.GetValue(c) != null) continue;
					Type ft = f.FieldType;
					if (ft == typeof(string)) f.SetValue(c, "");
					else if (ft.IsArray) f.SetValue(c, Array.CreateInstance(ft.GetElementType(), 0));
					else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(ft));
				}
		}

		static bool IsSerialized(FieldInfo f)
		{
			return !f.IsInitOnly && !f.IsNotSerialized && (f.IsPublic || f.IsDefined(typeof(SerializeField), true));
		}

		// ---- messages ----

		// Calls the most-derived declaration of the method (private ones too); exceptions are logged.
		internal static bool Send(MonoBehaviour target, string method, object arg, bool hasArg)
		{
			MethodInfo[] ms = Methods(target.GetType(), method);
			MethodInfo pick = null;
			foreach (MethodInfo m in ms)
			{
				ParameterInfo[] ps = m.GetParameters();
				if (hasArg && ps.Length == 1 && (arg == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(arg))) { pick = m; break; }
				if (ps.Length == 0 && (object)pick == null) pick = m;
			}
			if ((object)pick == null) return ms.Length > 0;
			try
			{
				object result = pick.Invoke(target, pick.GetParameters().Length == 1 ? new object[] { arg } : null);
				if (result is IEnumerator && target.gameObject.activeInHierarchy) StartCoroutine(target, (IEnumerator)result);
			}
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
			return true;
		}

		static MethodInfo[] Methods(Type type, string method)
		{
			string key = type.AssemblyQualifiedName + ":" + method;
			MethodInfo[] found;
			if (s_methods.TryGetValue(key, out found)) return found;
			found = new MethodInfo[0];
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				List<MethodInfo> ms = new List<MethodInfo>();
				foreach (MethodInfo m in t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					if (m.Name == method && !m.IsGenericMethodDefinition && m.GetParameters().Length <= 1) ms.Add(m);
				if (ms.Count > 0) { found = ms.ToArray(); break; }
			}
			s_methods[key] = found;
			return found;
		}

		// ---- coroutines ----

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine == null) return null;
			if (!owner || !owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine { m_owner = owner, m_routine = routine };
			s_coroutines.Add(co);
			Advance(co);
			return co;
		}

		internal static void StopCoroutines(MonoBehaviour owner)
		{
			foreach (Coroutine co in s_coroutines)
				if (ReferenceEquals(co.m_owner, owner)) co.m_done = true;
		}

		static void Advance(Coroutine co)
		{
			bool more;
			try { more = co.m_routine.MoveNext(); }
			catch (Exception e) { Debug.LogException(e); more = false; }
			if (!more || co.m_done) { co.m_done = true; return; }
			object y = co.m_routine.Current;
			co.m_frame = Time.frameCount;
			co.m_wait = y;
			if (y is WaitForSeconds) co.m_until = Time.s_time + ((WaitForSeconds)y).m_seconds;
			else if (y is IEnumerator) co.m_wait = StartCoroutine(co.m_owner, (IEnumerator)y);
		}

		// Never in the frame it yielded; then as the yielded value says.
		static bool Ready(Coroutine co)
		{
			if (co.m_frame >= Time.frameCount) return false;
			object w = co.m_wait;
			if (w is WaitForSeconds) return Time.s_time + 1e-7 >= co.m_until;
			if (w is Coroutine) return ((Coroutine)w).m_done;
			if (w is AsyncOperation) return ((AsyncOperation)w).isDone;
			if (w is WWW) return ((WWW)w).isDone;
			// Any other yielded value, WaitForEndOfFrame or WaitForFixedUpdate included, resumes
			// after the next Update, where Unity resumes those at the end of the frame or after
			// FixedUpdate.
			return true;
		}

		// ---- destroy ----

		internal static void DestroyLater(Object obj)
		{
			if (obj && !s_toDestroy.Contains(obj)) s_toDestroy.Add(obj);
		}

		// OnDisable then OnDestroy for the scripts, then the objects read as destroyed.
		internal static void DestroyNow(Object obj)
		{
			if (!obj) return;
			GameObject go = obj as GameObject;
			Component comp = obj as Component;
			if ((object)go != null)
			{
				List<GameObject> objs = Subtree(go);
				foreach (GameObject g in objs)
					foreach (Component c in g.m_components.ToArray())
						if (c is MonoBehaviour) Sleep((MonoBehaviour)c);
				foreach (GameObject g in objs)
					foreach (Component c in g.m_components.ToArray())
						if (c is MonoBehaviour) Ended((MonoBehaviour)c);
				Transform parent = go.transform.m_parent;
				if ((object)parent != null) parent.m_children.Remove(go.transform);
				go.transform.m_parent = null;
				foreach (GameObject g in objs)
				{
					g.m_destroyed = true;
					foreach (Component c in g.m_components) c.m_destroyed = true;
				}
				s_objects.RemoveAll(g => g.m_destroyed);
			}
			else if ((object)comp != null)
			{
				// Destroying a Transform is silently ignored here, while Unity refuses it with a
				// logged error.
				if (comp is Transform) return;
				if (comp is MonoBehaviour)
				{
					Sleep((MonoBehaviour)comp);
					Ended((MonoBehaviour)comp);
				}
				comp.gameObject.m_components.Remove(comp);
				comp.m_destroyed = true;
			}
			else obj.m_destroyed = true;
		}

		static void Ended(MonoBehaviour mb)
		{
			StopCoroutines(mb);
			if (mb.m_awoken && !mb.m_destroyed) Send(mb, "OnDestroy", null, false);
		}

		// ---- Instantiate ----

		// A deep copy of the hierarchy; references into the copied hierarchy point at the copies.
		internal static Object Clone(Object original, bool place, Vector3 position, Quaternion rotation)
		{
			if (!original) throw new ArgumentException("The thing you want to instantiate is null.");
			GameObject src = original as GameObject;
			if ((object)src == null && original is Component) src = ((Component)original).gameObject;
			if ((object)src == null) return original.ShallowCopy();
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject copy = null;
			Build(() =>
			{
				copy = CopyTree(src, null, map);
				copy.name = src.name + "(Clone)";
				foreach (KeyValuePair<object, object> pair in new List<KeyValuePair<object, object>>(map))
					if (pair.Key is Component && !(pair.Key is Transform)) CopyFields((Component)pair.Key, (Component)pair.Value, map);
				if (place)
				{
					copy.transform.position = position;
					copy.transform.rotation = rotation;
				}
			});
			return original is Component ? (Object)map[original] : copy;
		}

		static GameObject CopyTree(GameObject src, Transform parent, Dictionary<object, object> map)
		{
			GameObject dst = new GameObject(src.name);
			dst.m_active = src.m_active;
			dst.tag = src.tag;
			dst.layer = src.layer;
			dst.isStatic = src.isStatic;
			map[src] = dst;
			map[src.transform] = dst.transform;
			Transform t = dst.transform;
			t.m_parent = parent;
			if ((object)parent != null) parent.m_children.Add(t);
			t.m_localPosition = src.transform.m_localPosition;
			t.m_localRotation = src.transform.m_localRotation;
			t.m_localScale = src.transform.m_localScale;
			foreach (Component c in src.m_components)
			{
				if (c is Transform) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				map[c] = n;
				dst.Attach(n);
			}
			foreach (Transform child in src.transform.m_children) CopyTree(child.m_gameObject, t, map);
			return dst;
		}

		// Scripts: public and [SerializeField] fields of serializable types; engine components: every field.
		static void CopyFields(Component src, Component dst, Dictionary<object, object> map)
		{
			bool script = src is MonoBehaviour;
			for (Type t = src.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				{
					if (script && (!IsSerialized(f) || !Serializable(f.FieldType))) continue;
					f.SetValue(dst, CopyValue(f.GetValue(src), map, 0));
				}
			if (src is Behaviour) ((Behaviour)dst).m_enabled = ((Behaviour)src).m_enabled;
		}

		static bool Serializable(Type t)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
			if (t.IsArray) return t.GetArrayRank() == 1 && Element(t.GetElementType());
			if (t.IsGenericType) return t.GetGenericTypeDefinition() == typeof(List<>) && Element(t.GetGenericArguments()[0]);
			if (t.Namespace == "UnityEngine" && t.IsValueType) return true;
			return t.IsSerializable && t.Assembly != typeof(object).Assembly && !typeof(Delegate).IsAssignableFrom(t);
		}

		static bool Element(Type t) { return !t.IsArray && !t.IsGenericType && Serializable(t); }

		static object CopyValue(object v, Dictionary<object, object> map, int depth)
		{
			if (v == null || v is string || depth > 7) return v;
			object mapped;
			if (v is Object) return map.TryGetValue(v, out mapped) ? mapped : v;
			Type t = v.GetType();
			if (t.IsArray)
			{
				Array a = (Array)v;
				Array n = Array.CreateInstance(t.GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) n.SetValue(CopyValue(a.GetValue(i), map, depth + 1), i);
				return n;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList n = (IList)Activator.CreateInstance(t);
				foreach (object e in (IList)v) n.Add(CopyValue(e, map, depth + 1));
				return n;
			}
			if (t.IsClass && t.IsSerializable && t.Assembly != typeof(object).Assembly && !(v is Delegate))
			{
				object n = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
					? Activator.CreateInstance(t, true) : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t);
				for (Type b = t; b != null && b != typeof(object); b = b.BaseType)
					foreach (FieldInfo f in b.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
						if (IsSerialized(f) && Serializable(f.FieldType)) f.SetValue(n, CopyValue(f.GetValue(v), map, depth + 1));
				return n;
			}
			return v;
		}
	}
}
