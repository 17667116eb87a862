// Stand-in for the Unity engine: the player loop the host drives, object lifetimes, scene loading,
// messages, coroutines and invokes. Engine is this stand-in's own control surface for the host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly List<MonoBehaviour> built = new List<MonoBehaviour>();
		static readonly List<KeyValuePair<Object, float>> toDestroy = new List<KeyValuePair<Object, float>>();
		static readonly Dictionary<int, KeyValuePair<string, Action>> scenes = new Dictionary<int, KeyValuePair<string, Action>>();
		static readonly List<string> errors = new List<string>();
		static bool building;
		internal static bool CreatingAsset;
		static int pendingScene = -1;
		static AsyncOperation pendingOp;
		static GameObject mouseTarget;

		/// <summary>Exceptions the scripts threw, logged as Unity logs them; the loop goes on.</summary>
		public static IReadOnlyList<string> Errors { get { return errors; } }
		/// <summary>The scenes loaded so far, in order, as "index name".</summary>
		public static readonly List<string> LoadedScenes = new List<string>();
		/// <summary>Called after a scene's builder ran and its objects woke.</summary>
		public static event Action<int> SceneLoaded;

		/// <summary>Forgets every object and registered scene, for a new run in the same process.</summary>
		public static void Reset()
		{
			// The last run's objects read as destroyed, as a new process would have none (statics holding them see null).
			foreach (var mb in behaviours) mb.destroyed = true;
			foreach (var go in objects) go.destroyed = true;
			objects.Clear(); behaviours.Clear(); built.Clear(); toDestroy.Clear(); scenes.Clear(); errors.Clear(); LoadedScenes.Clear();
			pendingScene = -1; pendingOp = null; mouseTarget = null; SceneLoaded = null;
			Time.Reset(); Input.Reset(); PlayerPrefs.Reload(); Application.Reset();
		}

		public static void RegisterScene(int index, string name, Action builder) { scenes[index] = new KeyValuePair<string, Action>(name, builder); }
		internal static int SceneIndex(string name)
		{
			foreach (var s in scenes) if (s.Value.Key == name) return s.Key;
			Debug.LogWarning("Scene '" + name + "' is not registered");
			return -1;
		}
		internal static string SceneName(int index) { KeyValuePair<string, Action> s; return scenes.TryGetValue(index, out s) ? s.Key : "Scene" + index; }
		internal static void RequestScene(int index, AsyncOperation op) { pendingScene = index; pendingOp = op; }

		/// <summary>Loads a scene at once: the objects not kept go, its builder runs, its objects wake.</summary>
		public static void LoadScene(int index)
		{
			foreach (var go in objects.ToArray())
				if (!go.destroyed && go.transform.parent == null && !go.keepOnLoad) DestroyNow(go);
			Application.loadedLevel = index;
			Application.loadedLevelName = SceneName(index);
			Time.levelLoadTime = Time.time;
			LoadedScenes.Add(index + " " + Application.loadedLevelName);
			Console.WriteLine("[scene] loaded " + index + " " + Application.loadedLevelName);
			KeyValuePair<string, Action> scene;
			building = true;
			try { if (scenes.TryGetValue(index, out scene)) scene.Value(); }
			finally { building = false; }
			var list = built.ToArray();
			built.Clear();
			foreach (var mb in list) FillSerialized(mb);
			foreach (var mb in list) if (!mb.destroyed && mb.gameObject.activeInHierarchy) Wake(mb);
			SceneLoaded?.Invoke(index);
		}

		/// <summary>Runs frames of the player loop.</summary>
		public static void Run(int frames) { for (int i = 0; i < frames; i++) Frame(); }
		/// <summary>Runs frames for this many seconds of game time.</summary>
		public static void RunSeconds(float seconds) { Run(Math.Max(1, (int)Math.Ceiling(seconds / Time.step))); }

		public static void Frame()
		{
			Time.Advance();
			Input.BeginFrame();
			foreach (var mb in Live()) Call(mb, "FixedUpdate");
			Physics.Step();
			Resume(w => w is WaitForFixedUpdate);
			MouseEvents();
			EventSystems.EventSystem.Dispatch();
			foreach (var mb in Live()) if (!mb.started) { mb.started = true; Call(mb, "Start"); }
			foreach (var mb in Live()) if (mb.started) Call(mb, "Update");
			RunInvokes();
			Resume(w => !(w is WaitForEndOfFrame) && !(w is WaitForFixedUpdate));
			foreach (var mb in Live()) if (mb.started) Call(mb, "LateUpdate");
			Resume(w => w is WaitForEndOfFrame);
			ProcessDestroys();
			if (pendingScene >= 0)
			{
				if (pendingOp == null || pendingOp.allowSceneActivation)
				{
					int s = pendingScene; var op = pendingOp;
					pendingScene = -1; pendingOp = null;
					LoadScene(s);
					if (op != null) op.Done();
				}
			}
			Input.EndFrame();
		}

		/// <summary>The app gains or loses focus (goes to the background): OnApplicationFocus to every behaviour.</summary>
		public static void Focus(bool focus)
		{
			foreach (var mb in behaviours.ToArray()) if (!mb.destroyed && mb.awoken) Call(mb, "OnApplicationFocus", focus);
		}

		static IEnumerable<MonoBehaviour> Live()
		{
			foreach (var mb in behaviours.ToArray())
				if (!mb.destroyed && mb.awoken && mb.enabled && mb.gameObject.activeInHierarchy) yield return mb;
		}

		/// <summary>Every object of the loaded scenes, active or not, in creation order.</summary>
		public static IEnumerable<GameObject> AllSceneObjects() { return SceneObjects(); }
		internal static IEnumerable<GameObject> SceneObjects() { return objects.Where(g => !g.destroyed && !g.isAsset).ToArray(); }

		internal static void Register(GameObject go) { if (!go.isAsset) objects.Add(go); }

		internal static void ComponentAdded(Component c)
		{
			var mb = c as MonoBehaviour;
			if (mb == null) return;
			behaviours.Add(mb);
			if (building) { built.Add(mb); return; }
			if (!c.gameObject.isAsset && c.gameObject.activeInHierarchy) Wake(mb);
		}

		static void Wake(MonoBehaviour mb)
		{
			if (!mb.awoken) { mb.awoken = true; Call(mb, "Awake"); }
			if (!mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy && !mb.enabledCalled) { mb.enabledCalled = true; Call(mb, "OnEnable"); }
		}

		internal static void ActiveChanged(GameObject go, bool wasActive)
		{
			if (building || go.isAsset) return;
			bool now = go.activeInHierarchy;
			if (now == wasActive) return;
			foreach (var mb in go.GetComponentsInChildren<MonoBehaviour>(true))
			{
				if (now && mb.gameObject.activeInHierarchy) Wake(mb);
				else if (!now && mb.enabledCalled)
				{
					mb.enabledCalled = false;
					foreach (var r in mb.routines) r.stopped = true;
					Call(mb, "OnDisable");
				}
			}
		}

		internal static void EnabledChanged(Behaviour b, bool was)
		{
			var mb = b as MonoBehaviour;
			if (mb == null || building) return;
			if (b.isActiveAndEnabled && !was) Wake(mb);
			else if (was && !b.isActiveAndEnabled && mb.enabledCalled) { mb.enabledCalled = false; Call(mb, "OnDisable"); }
		}

		internal static void ScheduleDestroy(Object obj, float t) { toDestroy.Add(new KeyValuePair<Object, float>(obj, Time.time + t)); }
		static void ProcessDestroys()
		{
			var due = toDestroy.Where(d => d.Value <= Time.time).ToArray();
			toDestroy.RemoveAll(d => d.Value <= Time.time);
			foreach (var d in due) if (!d.Key.destroyed) DestroyNow(d.Key);
		}

		internal static void DestroyNow(Object obj)
		{
			var go = obj as GameObject;
			if (go != null)
			{
				foreach (var child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
				foreach (var c in go.components.ToArray()) DestroyComponent(c);
				go.destroyed = true;
				if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
				objects.Remove(go);
				if (mouseTarget == go) mouseTarget = null;
				return;
			}
			var comp = obj as Component;
			if (comp != null && !(comp is Transform)) { DestroyComponent(comp); comp.gameObject.components.Remove(comp); return; }
			obj.destroyed = true;
		}

		static void DestroyComponent(Component c)
		{
			var mb = c as MonoBehaviour;
			if (mb != null)
			{
				if (mb.enabledCalled) { mb.enabledCalled = false; Call(mb, "OnDisable"); }
				if (mb.awoken) Call(mb, "OnDestroy");
				foreach (var r in mb.routines) r.stopped = true;
				behaviours.Remove(mb);
			}
			c.destroyed = true;
		}

		// ---- messages ----
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		internal static MethodInfo FindMethod(Type type, string name, object arg)
		{
			string key = type.FullName + ":" + name + ":" + (arg == null ? "" : arg.GetType().Name);
			MethodInfo m;
			if (methods.TryGetValue(key, out m)) return m;
			for (var t = type; t != null && m == null; t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(x => x.Name == name && x.GetParameters().Length <= 1)
					.OrderByDescending(x => x.GetParameters().Length == (arg == null ? 0 : 1) ? 1 : 0).FirstOrDefault();
			methods[key] = m;
			return m;
		}

		/// <summary>Calls a message on a behaviour as SendMessage does; a coroutine method runs as one.</summary>
		internal static bool CallMessage(MonoBehaviour mb, string name, object arg)
		{
			var m = FindMethod(mb.GetType(), name, arg);
			if (m == null) return false;
			var ps = m.GetParameters();
			object[] args = ps.Length == 0 ? null : new[] { arg != null ? arg : (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null) };
			if (args != null && args[0] != null && !ps[0].ParameterType.IsInstanceOfType(args[0]))
				args[0] = Convert.ChangeType(args[0], ps[0].ParameterType);
			try
			{
				var r = m.Invoke(mb, args);
				if (r is IEnumerator e) StartRoutine(mb, e, name);
			}
			catch (TargetInvocationException ex) { LogException(ex.InnerException ?? ex, mb, name); }
			return true;
		}
		internal static void Call(MonoBehaviour mb, string name, object arg = null) { if (!mb.destroyed) CallMessage(mb, name, arg); }

		internal static void LogException(Exception ex, Object ctx, string where)
		{
			string msg = ex.GetType().Name + ": " + ex.Message + " (" + (ctx != null ? ctx.GetType().Name + "." : "") + where + ")";
			errors.Add(msg + "\n" + ex.StackTrace);
			Console.Error.WriteLine("[exception] " + msg + (ex.StackTrace != null ? "\n" + ex.StackTrace.Split('\n')[0] : ""));
			if (ThrowExceptions) throw new Exception(msg, ex);
		}
		/// <summary>Rethrow the scripts' exceptions (tests) instead of logging them as Unity does.</summary>
		public static bool ThrowExceptions;

		// ---- coroutines and invokes ----
		internal class PendingInvoke { public string method; public float due; public float repeat; }

		static void RunInvokes()
		{
			foreach (var mb in behaviours.ToArray())
			{
				if (mb.destroyed || mb.invokes.Count == 0) continue;
				foreach (var inv in mb.invokes.ToArray())
				{
					if (inv.due > Time.time || !mb.invokes.Contains(inv)) continue;
					if (inv.repeat > 0) inv.due += inv.repeat; else mb.invokes.Remove(inv);
					Call(mb, inv.method);
				}
			}
		}

		internal static Coroutine StartRoutine(MonoBehaviour mb, IEnumerator e, string methodName)
		{
			var c = new Coroutine { owner = mb, root = e, methodName = methodName };
			c.stack.Push(e);
			mb.routines.Add(c);
			Step(c);
			return c;
		}

		static void Resume(Func<object, bool> which)
		{
			foreach (var mb in behaviours.ToArray())
			{
				if (mb.routines.Count == 0) continue;
				foreach (var c in mb.routines.ToArray())
				{
					if (c.stopped || mb.destroyed) { mb.routines.Remove(c); continue; }
					if (c.startedFrame == Time.frameCount && !(c.wait is WaitForEndOfFrame)) continue;
					if (!which(c.wait) || !Ready(c.wait, c)) continue;
					Step(c);
				}
				mb.routines.RemoveAll(r => r.done || r.stopped);
			}
		}

		static bool Ready(object w, Coroutine c)
		{
			if (w is WaitForSeconds ws) return Time.time >= c.waitStart + ws.seconds - 1e-5f;
			if (w is WaitForSecondsRealtime wr) return Time.unscaledTime >= c.waitStartReal + wr.seconds - 1e-5f;
			if (w is Coroutine other) return other.done || other.stopped;
			if (w is AsyncOperation op) return op.isDone;
			return true;
		}

		static void Step(Coroutine c)
		{
			c.startedFrame = Time.frameCount;
			try
			{
				while (!c.stopped)
				{
					var top = c.stack.Peek();
					if (!top.MoveNext())
					{
						c.stack.Pop();
						if (c.stack.Count == 0) { c.done = true; return; }
						continue;
					}
					var y = top.Current;
					if (y is IEnumerator inner && !(y is Coroutine)) { c.stack.Push(inner); continue; }
					c.wait = y; c.waitStart = Time.time; c.waitStartReal = Time.unscaledTime;
					return;
				}
			}
			catch (Exception ex) { c.done = true; LogException(ex, c.owner, "coroutine " + c.methodName); }
		}

		// ---- input: OnMouseDown/Drag/Up to the collider under the pointer ----
		static void MouseEvents()
		{
			if (Input.GetMouseButtonDown(0))
			{
				mouseTarget = Physics.PickUnderPointer(Input.mousePosition);
				if (mouseTarget != null) SendMouse(mouseTarget, "OnMouseDown");
			}
			else if (Input.GetMouseButton(0) && mouseTarget != null) SendMouse(mouseTarget, "OnMouseDrag");
			if (Input.GetMouseButtonUp(0) && mouseTarget != null)
			{
				var t = mouseTarget; mouseTarget = null;
				SendMouse(t, "OnMouseUp");
				if (Physics.PickUnderPointer(Input.mousePosition) == t) SendMouse(t, "OnMouseUpAsButton");
			}
		}
		static void SendMouse(GameObject go, string msg)
		{
			if (go.destroyed) return;
			foreach (var c in go.components.ToArray())
				if (c is MonoBehaviour mb && mb.isActiveAndEnabled) Call(mb, msg);
		}

		// ---- a scene's serialized references ----
		static void FillSerialized(MonoBehaviour mb)
		{
			if (mb.destroyed) return;
			for (var t = mb.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					// An unassigned reference to an engine type gets a new blank object named
					// after the field here. For a component or GameObject type, that object is
					// parented under the behaviour's own object. Unity leaves such a reference
					// null, so a script's null check on it can pass here where it would fail in
					// Unity.
					if (f.IsNotSerialized || f.IsInitOnly || (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null)) continue;
					if (f.GetValue(mb) != null && !(f.GetValue(mb) is Object o && !o)) continue;
					var ft = f.FieldType;
					if (ft.IsArray) f.SetValue(mb, Array.CreateInstance(ft.GetElementType(), 0));
					else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(mb, Activator.CreateInstance(ft));
					else if (ft == typeof(string)) f.SetValue(mb, "");
					else if (typeof(Object).IsAssignableFrom(ft) && ft.Assembly == typeof(Object).Assembly && f.GetCustomAttribute<HideInInspector>() == null)
						f.SetValue(mb, Blank(ft, f.Name, mb.transform));
				}
			}
		}

		/// <summary>A blank object of an engine type, named after the field it fills.</summary>
		public static Object Blank(Type type, string name, Transform parent = null)
		{
			if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
			{
				var go = type == typeof(RectTransform) ? new GameObject(name, typeof(RectTransform)) : new GameObject(name);
				if (parent != null) go.transform.SetParent(parent, false);
				if (type == typeof(GameObject)) return go;
				if (typeof(Transform).IsAssignableFrom(type)) return go.transform;
				var concrete = type == typeof(Collider) ? typeof(BoxCollider) : type == typeof(Collider2D) ? typeof(BoxCollider2D) : type == typeof(Renderer) ? typeof(MeshRenderer) : type;
				return go.AddComponent(concrete);
			}
			if (type == typeof(Texture2D) || type == typeof(Texture)) return new Texture2D(4, 4) { name = name };
			if (type == typeof(Sprite)) { var sp = Sprite.Create(new Texture2D(4, 4) { name = name }, new Rect(0, 0, 4, 4), new Vector2(0.5f, 0.5f)); sp.name = name; return sp; }
			var o = (Object)Activator.CreateInstance(type, true);
			o.name = name;
			return o;
		}

		// ---- Instantiate ----
		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation, Transform parent)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject srcGo = original as GameObject ?? (original as Component)?.gameObject;
			if (srcGo == null)
			{
				// A plain asset is copied field by field, so any list, array or other object it
				// refers to is shared with the original; only a texture's pixels are detached
				// afterwards. Unity's Instantiate gives the copy its own serialized data.
				var copy = (Object)typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(original, null);
				copy.name = original.name + "(Clone)";
				if (copy is Texture2D tex) tex.DetachPixels();
				return copy;
			}
			var map = new Dictionary<object, object>();
			bool wasBuilding = building;
			building = true;
			GameObject clone;
			try { clone = CloneTree(srcGo, map); }
			finally { building = wasBuilding; }
			clone.name = srcGo.name + "(Clone)";
			foreach (var pair in map)
				if (pair.Key is Component src && !(src is Transform)) CopyFields(src, (Component)pair.Value, map);
			if (parent != null) clone.transform.SetParent(parent, false);
			else if (srcGo.transform.parent != null && !srcGo.isAsset) { }
			if (position.HasValue) clone.transform.position = position.Value;
			if (rotation.HasValue) clone.transform.rotation = rotation.Value;
			if (!wasBuilding)
			{
				var list = built.Where(b => map.ContainsValue(b)).ToArray();
				built.RemoveAll(b => list.Contains(b));
				foreach (var mb in list) if (mb.gameObject.activeInHierarchy) Wake(mb);
			}
			return original is Component ? (Object)map[original] : clone;
		}

		static GameObject CloneTree(GameObject src, Dictionary<object, object> map)
		{
			var go = new GameObject(src.name, src.transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
			go.tag = src.tag; go.layer = src.layer; go.activeSelfField = src.activeSelfField;
			map[src] = go; map[src.transform] = go.transform;
			var t = go.transform; var s = src.transform;
			t.localPosition = s.localPosition; t.localRotation = s.localRotation; t.localScale = s.localScale;
			if (s is RectTransform rs) ((RectTransform)t).CopyRect(rs);
			foreach (var c in src.components)
			{
				if (c is Transform || c.destroyed) continue;
				var nc = (Component)Activator.CreateInstance(c.GetType(), true);
				go.Attach(nc);
				if (c is Behaviour b) ((Behaviour)nc).SetEnabledSilently(b.enabled);
				map[c] = nc;
				ComponentAdded(nc);
			}
			foreach (var child in s.children)
			{
				var cc = CloneTree(child.gameObject, map);
				cc.transform.SetParent(t, false);
			}
			return go;
		}

		static readonly HashSet<Type> engineBases = new HashSet<Type> { typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour), typeof(Transform) };
		/// <summary>
		/// Every field declared below the engine base classes is copied, private and non-serialized
		/// ones included. A list or a non-engine array keeps the same instance in both copies.
		/// Unity's Instantiate copies only serialized fields, gives the clone its own lists and
		/// arrays, and leaves other fields as the constructor set them.
		/// </summary>
		static void CopyFields(Component src, Component dst, Dictionary<object, object> map)
		{
			for (var t = src.GetType(); t != null && !engineBases.Contains(t); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					var v = f.GetValue(src);
					object mapped;
					if (v != null && map.TryGetValue(v, out mapped)) v = mapped;
					else if (v is Array arr && typeof(Object).IsAssignableFrom(arr.GetType().GetElementType()))
					{
						var na = (Array)arr.Clone();
						for (int i = 0; i < na.Length; i++) { var e = na.GetValue(i); if (e != null && map.TryGetValue(e, out mapped)) na.SetValue(mapped, i); }
						v = na;
					}
					f.SetValue(dst, v);
				}
		}
	}

	public class YieldInstruction { }
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator root;
		internal string methodName;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal bool stopped, done;
		internal object wait;
		internal float waitStart, waitStartReal;
		internal int startedFrame;
	}
	public sealed class WaitForSeconds : YieldInstruction { internal float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }
	public sealed class WaitForSecondsRealtime : YieldInstruction { internal float seconds; public WaitForSecondsRealtime(float time) { seconds = time; } }
	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public sealed class WaitForFixedUpdate : YieldInstruction { }
	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }
		public object Current { get { return null; } }
		public bool MoveNext() { return keepWaiting; }
		public virtual void Reset() { }
	}
	public sealed class WaitUntil : CustomYieldInstruction
	{
		readonly Func<bool> predicate;
		public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
		public override bool keepWaiting { get { return !predicate(); } }
	}
	public sealed class WaitWhile : CustomYieldInstruction
	{
		readonly Func<bool> predicate;
		public WaitWhile(Func<bool> predicate) { this.predicate = predicate; }
		public override bool keepWaiting { get { return predicate(); } }
	}
	public class AsyncOperation : YieldInstruction
	{
		bool done;
		public bool allowSceneActivation = true;
		public bool isDone { get { return done; } }
		/// <summary>
		/// Reports a fixed 0.9 until the load is done, with no steps in between. Unity's progress
		/// rises from 0 while loading and holds at 0.9 only while activation waits.
		/// </summary>
		public float progress { get { return done ? 1f : 0.9f; } }
		internal void Done() { done = true; }
	}
}
