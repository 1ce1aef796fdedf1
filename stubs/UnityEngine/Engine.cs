// Headless stand-in for the Unity engine: the core that Unity's native side would run (messages, coroutines, invokes, destroy, instantiate, scene loads).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine.EventSystems;
using UnityStandIn;

namespace UnityEngine {
	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction {
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public sealed class Coroutine : YieldInstruction {
		internal MonoBehaviour owner;
		internal string method;
		internal readonly List<IEnumerator> stack = new List<IEnumerator>();
		internal readonly List<Coroutine> waiters = new List<Coroutine>();
		internal bool done, endOfFrame;
		internal Coroutine waitingOn;
		internal Func<bool> ready;
		internal int frame;
		internal Coroutine() { }
	}

	internal sealed class Invocation {
		public MonoBehaviour owner;
		public string method;
		public float due, rate;
	}

	internal static class Engine {
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly List<(Object obj, float at)> pendingDestroy = new List<(Object, float)>();
		internal static readonly List<(int level, AsyncOperation op)> pendingLoads = new List<(int, AsyncOperation)>();
		static readonly List<Behaviour> held = new List<Behaviour>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		internal static int holdDepth, prefabDepth;
		static GameObject mouseTarget, pressTarget;
		static Vector2 pressPosition;

		internal static void Register(GameObject go) { if (!go.inert) objects.Add(go); }

		// Live objects in hierarchy order: roots in creation order, children depth-first.
		internal static IEnumerable<GameObject> Hierarchy(bool includeInactive) {
			foreach (GameObject g in objects.ToArray())
				if (!g.destroyed && g.tr.par == null)
					foreach (GameObject x in Walk(g, includeInactive)) yield return x;
		}
		static IEnumerable<GameObject> Walk(GameObject g, bool all) {
			if (!all && !g.selfActive) yield break;
			yield return g;
			foreach (Transform c in g.tr.children.ToArray())
				foreach (GameObject x in Walk(c.gameObject, all)) yield return x;
		}

		// ---- messages ----
		internal static MethodInfo FindMethod(Type type, string name, int argc) {
			if (methods.TryGetValue((type, name, argc), out MethodInfo m)) return m;
			for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour); t = t.BaseType)
				m = t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length == argc);
			return methods[(type, name, argc)] = m;
		}
		internal static object Send(Component c, string message, params object[] args) {
			MethodInfo m = FindMethod(c.GetType(), message, args.Length);
			if (m == null) return null;
			try { return m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, args, null); }
			catch (Exception e) { Report(e); return null; }
		}
		internal static void Report(Exception e) {
			string head = e.GetType().Name + ": " + e.Message;
			Host.Errors.Add(head);
			Console.WriteLine(head);
			// The game's own frames only, up to where the engine called in.
			var frames = (e.StackTrace ?? "").Split('\n').TakeWhile(l => !l.Contains("System.Reflection.") && !l.Contains("InvokeStub_") && !l.Contains("UnityEngine.Engine."));
			foreach (string line in frames.Take(4)) Console.WriteLine(line.TrimEnd());
		}

		internal static void Created(Component c) {
			if (c.go.inert || !(c is Behaviour b)) return;
			if (c is MonoBehaviour mb) behaviours.Add(mb);
			if (holdDepth > 0) { b.pendingAwake = true; held.Add(b); } else if (c.go.activeInHierarchy) Wake(b);
		}
		static void Wake(Behaviour b) {
			b.awake = true;
			Send(b, "Awake");
			if (b.enabled && !b.live && !b.destroyed && b.go.activeInHierarchy) SetLive(b, true);
		}
		internal static void SetLive(Behaviour b, bool on) { b.live = on; Send(b, on ? "OnEnable" : "OnDisable"); }
		internal static void BeginHold() { holdDepth++; }
		// Held Awakes run once the whole batch exists, in creation order.
		internal static void EndHold() {
			if (--holdDepth > 0) return;
			Behaviour[] batch = held.ToArray();
			held.Clear();
			foreach (Behaviour b in batch) b.pendingAwake = false;
			foreach (Behaviour b in batch) if (!b.destroyed && !b.awake && b.go.activeInHierarchy) Wake(b);
		}
		// Sends OnEnable/Awake or OnDisable through a subtree whose activeInHierarchy changed.
		internal static void Propagate(GameObject go, bool active) {
			foreach (Component c in go.components.ToArray()) {
				if (!(c is Behaviour b) || b.destroyed || b.pendingAwake) continue;
				if (active) {
					if (!go.activeInHierarchy) return;
					if (!b.awake) Wake(b); else if (b.enabled && !b.live) SetLive(b, true);
				} else {
					if (b.live) SetLive(b, false);
					StopCoroutines(b, co => true);
				}
			}
			foreach (Transform t in go.tr.children.ToArray()) if (t.go.selfActive && !t.destroyed) Propagate(t.go, active);
		}
		static void SendAll(GameObject go, string message) {
			foreach (Component c in go.components.ToArray()) if (c is MonoBehaviour b && !b.destroyed && b.isActiveAndEnabled) Send(b, message);
		}

		// ---- destroy ----
		internal static void DestroyNow(Object o) {
			if (ReferenceEquals(o, null) || o.destroyed) return;
			if (o is GameObject go) {
				if (go.inert) { Debug.LogError("Destroying assets is not permitted to avoid data loss."); return; }
				List<GameObject> all = Walk(go, true).ToList();
				foreach (GameObject g in all) foreach (Component c in g.components.ToArray()) if (c is Behaviour b && b.live) SetLive(b, false);
				foreach (GameObject g in all) foreach (Component c in g.components.ToArray()) if (c is Behaviour b && b.awake && !b.destroyed) Send(b, "OnDestroy");
				go.tr.par?.children.Remove(go.tr);
				foreach (GameObject g in all) { g.destroyed = true; foreach (Component c in g.components) Kill(c); }
			} else if (o is Component c) {
				if (c is Transform) { Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead."); return; }
				if (c.go.inert) { Debug.LogError("Destroying assets is not permitted to avoid data loss."); return; }
				if (c is Behaviour b) { if (b.live) SetLive(b, false); if (b.awake) Send(b, "OnDestroy"); }
				c.go.components.Remove(c);
				Kill(c);
			} else o.destroyed = true;
		}
		static void Kill(Component c) {
			c.destroyed = true;
			if (!(c is MonoBehaviour b)) return;
			StopCoroutines(b, co => true);
			invokes.RemoveAll(i => i.owner == (object)b);
		}
		internal static void MarkDead(GameObject go) {
			foreach (GameObject g in Walk(go, true).ToList()) { g.destroyed = true; foreach (Component c in g.components) c.destroyed = true; }
		}
		internal static void Compact() { objects.RemoveAll(g => g.destroyed); behaviours.RemoveAll(b => b.destroyed); }

		// ---- instantiate ----
		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation) {
			if (ReferenceEquals(original, null) || original.destroyed) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original as GameObject ?? (original as Component)?.gameObject;
			if (src == null) return original.CloneAsset();
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			BeginHold();
			try {
				GameObject root = CopyTree(src, null, map);
				root.name = src.name + "(Clone)";
				root.tr.localPosition = position ?? src.tr.position;
				root.tr.localRotation = rotation ?? src.tr.rotation;
				foreach (var kv in map) {
					if (!(kv.Key is Component from) || from is Transform) continue;
					var to = (Component)kv.Value;
					from.CopyTo(to);
					if (from is Behaviour fb) ((Behaviour)to).en = fb.en;
					if (from is MonoBehaviour) CopyFields(from, to, typeof(MonoBehaviour), map, 0);
				}
			} finally { EndHold(); }
			return (Object)map[original];
		}
		static GameObject CopyTree(GameObject s, Transform parent, Dictionary<object, object> map) {
			var g = new GameObject(s.name) { tag = s.tag, layer = s.layer, selfActive = s.selfActive };
			map[s] = g; map[s.tr] = g.tr;
			s.tr.CopyTo(g.tr);
			if (parent != null) { g.tr.par = parent; parent.children.Add(g.tr); }
			foreach (Component c in s.components.ToArray()) {
				if (c is Transform || c.destroyed) continue;
				var k = (Component)Activator.CreateInstance(c.GetType(), true);
				k.gameObject = g;
				g.components.Add(k);
				map[c] = k;
				Created(k);
			}
			foreach (Transform ch in s.tr.children.ToArray()) if (!ch.destroyed) CopyTree(ch.gameObject, g.tr, map);
			return g;
		}
		// Copies the fields Unity would serialize: public or [SerializeField], of serializable types.
		static void CopyFields(object from, object to, Type stop, Dictionary<object, object> map, int depth) {
			for (Type t = from.GetType(); t != null && t != stop && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute)) && Serializable(f.FieldType))
						f.SetValue(to, Remap(f.GetValue(from), map, depth));
		}
		static bool Serializable(Type t) {
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
			if (t.IsArray) return t.GetArrayRank() == 1 && Element(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Element(t.GetGenericArguments()[0]);
			if (t.Assembly == typeof(Object).Assembly) return t.IsValueType;
			return !t.IsGenericType && !t.IsAbstract && t.Assembly != typeof(object).Assembly && !typeof(Delegate).IsAssignableFrom(t)
				&& t.IsDefined(typeof(SerializableAttribute), false);
		}
		static bool Element(Type e) { return !e.IsArray && !(e.IsGenericType && e.GetGenericTypeDefinition() == typeof(List<>)) && Serializable(e); }
		static object Remap(object v, Dictionary<object, object> map, int depth) {
			switch (v) {
				// A null field stays null in the clone. Unity's serializer would instead give a
				// field of a serializable class a new default instance.
				case null: return null;
				case Object o: return map.TryGetValue(o, out object m) ? m : o;
				case string _: return v;
				case Array a:
					Array r = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
					for (int i = 0; i < a.Length; i++) r.SetValue(Remap(a.GetValue(i), map, depth), i);
					return r;
				case IList l when v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>):
					var n = (IList)Activator.CreateInstance(v.GetType());
					foreach (object e in l) n.Add(Remap(e, map, depth));
					return n;
			}
			Type t = v.GetType();
			// A serializable struct is returned as is. Object references inside it keep pointing
			// at the original's objects, whereas Unity's Instantiate redirects references within
			// the cloned hierarchy to their copies.
			if (t.IsValueType || depth >= 7 || !Serializable(t)) return v;
			object copy = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes) != null
				? Activator.CreateInstance(t, true) : RuntimeHelpers.GetUninitializedObject(t);
			CopyFields(v, copy, typeof(object), map, depth + 1);
			return copy;
		}

		// ---- coroutines and invokes ----
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string method) {
			if (routine == null) return null;
			if (owner.destroyed || !owner.go.activeInHierarchy) {
				Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			var co = new Coroutine { owner = owner, method = method };
			co.stack.Add(routine);
			coroutines.Add(co);
			Step(co);
			return co;
		}
		static void Step(Coroutine co) {
			while (!co.done) {
				IEnumerator top = co.stack[co.stack.Count - 1];
				bool more;
				try { more = top.MoveNext(); } catch (Exception e) { Report(e); End(co, false); return; }
				if (co.done) return;
				if (!more) {
					co.stack.RemoveAt(co.stack.Count - 1);
					if (co.stack.Count == 0) { End(co, true); return; }
					continue;
				}
				co.ready = null;
				co.frame = Time.frameCount;
				switch (top.Current) {
					case IEnumerator nested: co.stack.Add(nested); continue;
					case Coroutine c when c.done: continue;
					case Coroutine c: co.waitingOn = c; c.waiters.Add(co); return;
					case WaitForEndOfFrame _: co.endOfFrame = true; return;
					case WaitForSeconds w: float until = Time.time + w.seconds; co.ready = () => Time.time >= until; return;
					case AsyncOperation op: co.ready = () => op.isDone; return;
					case WWW www: co.ready = () => www.isDone; return;
					default: return;
				}
			}
		}
		static void End(Coroutine co, bool finished) {
			co.done = true;
			coroutines.Remove(co);
			if (!finished) return;
			foreach (Coroutine w in co.waiters.ToArray())
				if (!w.done && w.waitingOn == co) { w.waitingOn = null; Step(w); }
		}
		internal static void StopCoroutines(Behaviour owner, Func<Coroutine, bool> which) {
			foreach (Coroutine co in coroutines.Where(c => c.owner == (object)owner && which(c)).ToList()) { co.done = true; coroutines.Remove(co); }
		}
		internal static void AddInvoke(MonoBehaviour owner, string method, float delay, float rate) {
			invokes.Add(new Invocation { owner = owner, method = method, due = Time.time + delay, rate = rate });
		}

		// ---- frame phases, in the order Host.Frame runs them ----
		internal static void StartPhase() {
			for (int i = 0; i < behaviours.Count; i++) {
				MonoBehaviour b = behaviours[i];
				if (b.started || !b.awake || b.destroyed || !b.isActiveAndEnabled) continue;
				b.started = true;
				if (Send(b, "Start") is IEnumerator e) StartCoroutine(b, e, null);
			}
		}
		internal static void UpdatePhase(string message) {
			foreach (MonoBehaviour b in behaviours.ToArray()) if (b.started && !b.destroyed && b.isActiveAndEnabled) Send(b, message);
		}
		internal static void CoroutinePhase() {
			foreach (Coroutine co in coroutines.ToArray())
				if (!co.done && !co.endOfFrame && co.waitingOn == null && co.frame < Time.frameCount && (co.ready == null || co.ready())) Step(co);
		}
		internal static void InvokePhase() {
			foreach (Invocation inv in invokes.ToArray()) {
				if (!invokes.Contains(inv) || Time.time < inv.due) continue;
				if (inv.rate >= 0) inv.due += inv.rate; else invokes.Remove(inv);
				MethodInfo m = FindMethod(inv.owner.GetType(), inv.method, 0);
				if (m == null) Debug.LogError("Trying to Invoke method: " + inv.owner.GetType().Name + "." + inv.method + " couldn't be called.");
				else Send(inv.owner, inv.method);
			}
		}
		/// <summary>
		/// OnMouseDown, OnMouseDrag and OnMouseUp are sent after LateUpdate in this stub. Unity
		/// sends its mouse events before Update in the same frame.
		/// </summary>
		internal static void MousePhase() {
			if (Input.down) {
				Camera cam = Camera.main;
				mouseTarget = null;
				if (cam != null && Physics.Raycast(cam.ScreenPointToRay(Input.mouse), out RaycastHit hit, cam.farClipPlane, cam.cullingMask & Physics.DefaultRaycastLayers))
					SendAll(mouseTarget = hit.collider.gameObject, "OnMouseDown");
			} else if (Input.held && mouseTarget != null) SendAll(mouseTarget, "OnMouseDrag");
			if (Input.up && mouseTarget != null) { SendAll(mouseTarget, "OnMouseUp"); mouseTarget = null; }

			if (Input.down) { pressTarget = ClickTarget(); pressPosition = Input.mouse; }
			if (!Input.up) return;
			GameObject target = ClickTarget();
			if (target != null && target == pressTarget)
				foreach (Component c in target.components.ToArray())
					if (c is IPointerClickHandler h && Handles(c)) {
						// A click reaches an enabled IPointerClickHandler on any object a camera
						// ray hits, without the EventSystem and raycaster that Unity requires.
						// clickCount is always 1, whereas Unity counts quick repeated clicks.
						try { h.OnPointerClick(new PointerEventData { position = Input.mouse, pressPosition = pressPosition, clickCount = 1 }); }
						catch (Exception e) { Report(e); }
					}
			pressTarget = null;
		}
		static bool Handles(Component c) { return c is IPointerClickHandler && !c.destroyed && (!(c is Behaviour b) || b.isActiveAndEnabled); }
		// The nearest object (or its nearest ancestor) with a click handler, through cameras of highest depth first.
		static GameObject ClickTarget() {
			foreach (Camera cam in Camera.allCameras.OrderByDescending(c => c.depth))
				foreach (RaycastHit hit in Physics.RaycastAll(cam.ScreenPointToRay(Input.mouse), cam.farClipPlane, cam.cullingMask & Physics.DefaultRaycastLayers))
					for (Transform t = hit.transform; t != null; t = t.parent)
						if (t.go.components.Any(Handles)) return t.go;
			return null;
		}
		internal static void EndOfFramePhase() {
			foreach (Coroutine co in coroutines.Where(c => c.endOfFrame).ToList())
				if (!co.done) { co.endOfFrame = false; Step(co); }
		}
		internal static void DestroyPhase() {
			var due = pendingDestroy.Where(p => p.at <= Time.time).ToList();
			pendingDestroy.RemoveAll(p => p.at <= Time.time);
			foreach (var p in due) DestroyNow(p.obj);
			Compact();
		}
		internal static void LoadPhase() {
			while (pendingLoads.Count > 0) {
				var (level, op) = pendingLoads[0];
				pendingLoads.RemoveAt(0);
				LoadNow(level, op);
			}
		}
		internal static void LoadNow(int level, AsyncOperation op) {
			if (!Host.Scenes.TryGetValue(level, out Action build)) {
				Debug.LogError("Level '" + level + "' couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			if (op == null) {
				foreach (GameObject root in objects.Where(g => !g.destroyed && g.tr.par == null && !g.keep).ToList()) DestroyNow(root);
				Compact();
				Application.level = level;
			}
			BeginHold();
			try { build(); } catch (Exception e) { Report(e); } finally { EndHold(); }
			if (op != null) { op.isDone = true; return; }
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (!b.destroyed && b.awake && b.go.activeInHierarchy) Send(b, "OnLevelWasLoaded", level);
		}

		internal static void Reset() {
			foreach (GameObject g in objects) { g.destroyed = true; foreach (Component c in g.components) c.destroyed = true; }
			foreach (Object o in Resources.cache.Values) if (o is GameObject g) MarkDead(g); else o.destroyed = true;
			objects.Clear(); behaviours.Clear(); coroutines.Clear(); invokes.Clear();
			pendingDestroy.Clear(); pendingLoads.Clear(); held.Clear();
			holdDepth = prefabDepth = 0;
			mouseTarget = pressTarget = null;
		}
	}
}
