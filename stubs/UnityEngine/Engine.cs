// Stand-in for the Unity engine's player loop: loads a layout built in code, sends the script
// messages (Awake, OnEnable, Start, FixedUpdate, Update, LateUpdate, OnGUI, OnDisable, ...) as Unity
// does, OnDestroy on unloading, runs simulated frames at 60 a second with fixed steps of 0.02,
// coroutines, Instantiate and Destroy, and takes the typed input of the start and the tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		public const float FrameTime = 1f / 60f;
		public const float FixedStep = 0.02f;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly Dictionary<(Type, string), (MethodInfo, int)> methodCache = new Dictionary<(Type, string), (MethodInfo, int)>();
		static int holdMessages;
		static float fixedTime;

		public static bool QuitRequested { get; internal set; }

		/// <summary>Builds a layout with messages held back, then runs Awake on every component of
		/// every active object in creation order, then OnEnable on those still active and enabled.</summary>
		public static void Load(Action build) {
			holdMessages++;
			try {
				build();
			} finally {
				holdMessages--;
			}
			foreach (GameObject go in objects.ToArray()) {
				foreach (Component component in go.components.ToArray()) {
					if (component is Behaviour behaviour && !behaviour.awoken && go.activeInHierarchy) {
						behaviour.awoken = true;
						Send(behaviour, "Awake");
					}
				}
			}
			foreach (GameObject go in objects.ToArray()) {
				foreach (Component component in go.components.ToArray()) {
					if (component is Behaviour behaviour && behaviour.awoken && behaviour.enabledFlag && !behaviour.live && go.activeInHierarchy) {
						behaviour.live = true;
						Send(behaviour, "OnEnable");
					}
				}
			}
		}

		/// <summary>Runs OnDisable on all that is active, OnDestroy on all that woke, and drops every
		/// object.</summary>
		public static void Unload() {
			foreach (GameObject go in objects.ToArray()) {
				foreach (Component component in go.components.ToArray()) {
					if (component is Behaviour behaviour && behaviour.live) {
						behaviour.live = false;
						Send(behaviour, "OnDisable");
					}
					if (component is Behaviour woken && woken.awoken) Send(woken, "OnDestroy");
				}
			}
			foreach (GameObject go in objects) go.destroyed = true;
			objects.Clear();
			coroutines.Clear();
			Physics.Reset();
			Input.Reset();
			GUI.labels.Clear();
			GUI.lastLabels.Clear();
			AudioSource.started.Clear();
			ParticleSystem.bursts.Clear();
			Time.Reset();
			fixedTime = 0f;
			QuitRequested = false;
			PlayerPrefs.Reset();
		}

		internal static void Register(GameObject go) {
			objects.Add(go);
		}

		internal static void ComponentAdded(Component component) {
			if (holdMessages > 0 || !(component is Behaviour behaviour) || !component.gameObject.activeInHierarchy) return;
			behaviour.awoken = true;
			Send(behaviour, "Awake");
			if (behaviour.enabledFlag && !behaviour.live && component.gameObject.activeInHierarchy) {
				behaviour.live = true;
				Send(behaviour, "OnEnable");
			}
		}

		/// <summary>OnEnable on the object's enabled components, then on its active children; an
		/// object turned off again part-way skips the rest.</summary>
		internal static void Activate(GameObject go) {
			if (holdMessages > 0) return;
			foreach (Component component in go.components.ToArray()) {
				if (!go.activeInHierarchy) return;
				if (!(component is Behaviour behaviour) || behaviour.destroyed) continue;
				if (!behaviour.awoken) {
					behaviour.awoken = true;
					Send(behaviour, "Awake");
				}
				if (behaviour.enabledFlag && !behaviour.live && go.activeInHierarchy) {
					behaviour.live = true;
					Send(behaviour, "OnEnable");
				}
			}
			foreach (Transform child in go.transform.children.ToArray()) {
				if (!go.activeInHierarchy) return;
				if (child.gameObject.activeSelfFlag) Activate(child.gameObject);
			}
		}

		internal static void Deactivate(GameObject go) {
			if (holdMessages > 0) return;
			foreach (Component component in go.components.ToArray()) {
				if (component is Behaviour behaviour && behaviour.live) {
					behaviour.live = false;
					Send(behaviour, "OnDisable");
				}
			}
			foreach (Transform child in go.transform.children.ToArray()) {
				if (child.gameObject.activeSelfFlag) Deactivate(child.gameObject);
			}
		}

		internal static void EnableBehaviour(Behaviour behaviour) {
			if (holdMessages > 0 || !behaviour.gameObject.activeInHierarchy) return;
			if (!behaviour.awoken) {
				behaviour.awoken = true;
				Send(behaviour, "Awake");
			}
			if (!behaviour.live && behaviour.enabledFlag) {
				behaviour.live = true;
				Send(behaviour, "OnEnable");
			}
		}

		internal static void DisableBehaviour(Behaviour behaviour) {
			if (!behaviour.live) return;
			behaviour.live = false;
			Send(behaviour, "OnDisable");
		}

		/// <summary>The message method and its parameter count, looked up once a type and name.</summary>
		static (MethodInfo, int) FindMessage(Type type, string methodName) {
			if (methodCache.TryGetValue((type, methodName), out (MethodInfo, int) cached)) return cached;
			MethodInfo found = null;
			for (Type t = type; t != null && t != typeof(Behaviour); t = t.BaseType) {
				foreach (MethodInfo method in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (method.Name == methodName) {
						found = method;
						break;
					}
				}
				if (found != null) break;
			}
			cached = (found, found == null ? 0 : found.GetParameters().Length);
			methodCache[(type, methodName)] = cached;
			return cached;
		}

		/// <summary>Sends a script message; an exception is printed as Unity logs it, and the run goes on.</summary>
		public static void Send(Behaviour behaviour, string methodName, object[] args = null) {
			(MethodInfo method, int count) = FindMessage(behaviour.GetType(), methodName);
			if (method == null) return;
			if (count != (args == null ? 0 : args.Length)) {
				if (count != 0) return;
				args = null;
			}
			try {
				method.Invoke(behaviour, args);
			} catch (TargetInvocationException e) {
				Exception inner = e.InnerException;
				Console.WriteLine(inner.GetType().Name + ": " + inner.Message + Environment.NewLine + inner.StackTrace);
			}
		}

		static bool Runs(Behaviour behaviour) {
			return behaviour.live && !behaviour.destroyed && behaviour.gameObject.activeInHierarchy;
		}

		/// <summary>Sends the message to the behaviours running when the pass begins: one switched on
		/// during the pass waits for the next frame, one switched off during it gets none.</summary>
		static void Broadcast(string methodName) {
			List<Behaviour> running = new List<Behaviour>();
			foreach (GameObject go in objects) {
				if (!go.activeInHierarchy) continue;
				foreach (Component component in go.components) {
					if (component is Behaviour behaviour && behaviour.started && Runs(behaviour)) running.Add(behaviour);
				}
			}
			foreach (Behaviour behaviour in running) {
				if (Runs(behaviour)) Send(behaviour, methodName);
			}
		}

		static void RunPendingStarts() {
			for (int pass = 0; pass < 10; pass++) {
				bool any = false;
				foreach (GameObject go in objects.ToArray()) {
					if (!go.activeInHierarchy) continue;
					foreach (Component component in go.components.ToArray()) {
						if (component is Behaviour behaviour && !behaviour.started && Runs(behaviour)) {
							behaviour.started = true;
							any = true;
							Send(behaviour, "Start");
						}
					}
				}
				if (!any) return;
			}
		}

		/// <summary>One frame: pending Start calls, the fixed steps the frame covers, Update,
		/// coroutines, LateUpdate and OnGUI.</summary>
		public static void RunFrame() {
			Time.BeginFrame(FrameTime);
			RunPendingStarts();
			float frameDelta = Time.deltaTime;
			while (fixedTime + FixedStep <= Time.time + 0.0001f) {
				fixedTime += FixedStep;
				Time.deltaTime = FixedStep;
				Broadcast("FixedUpdate");
				Physics.Step(FixedStep);
			}
			Time.deltaTime = frameDelta;
			Broadcast("Update");
			RunCoroutines();
			Broadcast("LateUpdate");
			GUI.labels.Clear();
			// OnGUI is sent once a frame here. Unity calls it at least once for each GUI event,
			// with a layout and a repaint pass among them, so a script that counts its OnGUI calls
			// or draws only on one event type behaves differently.
			Broadcast("OnGUI");
			GUI.lastLabels.Clear();
			GUI.lastLabels.AddRange(GUI.labels);
			Input.EndFrame();
		}

		public static void RunSeconds(float seconds) {
			int frames = Math.Max(1, (int)Math.Round(seconds / FrameTime));
			for (int i = 0; i < frames && !QuitRequested; i++) RunFrame();
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine) {
			Coroutine coroutine = new Coroutine { owner = owner, routine = routine };
			if (Step(coroutine)) coroutines.Add(coroutine);
			return coroutine;
		}

		static bool Step(Coroutine coroutine) {
			try {
				if (!coroutine.routine.MoveNext()) return false;
			} catch (Exception e) {
				Console.WriteLine(e.GetType().Name + ": " + e.Message + Environment.NewLine + e.StackTrace);
				return false;
			}
			// Every yielded value resumes on the next frame here, whether it is null, a
			// WaitForSeconds or another coroutine. Unity instead waits as the yield instruction
			// says, so a timed wait in a script runs much sooner under this stub.
			coroutine.resumeFrame = Time.frameCount + 1;
			return true;
		}

		static void RunCoroutines() {
			foreach (Coroutine coroutine in coroutines.ToArray()) {
				if (!coroutine.owner || !coroutine.owner.gameObject.activeInHierarchy) {
					coroutines.Remove(coroutine);
				} else if (coroutine.resumeFrame <= Time.frameCount && !Step(coroutine)) {
					coroutines.Remove(coroutine);
				}
			}
		}

		public static void Quit() {
			QuitRequested = true;
		}

		/// <summary>A copy of the object tree, each component's settings and public fields copied,
		/// references inside the tree pointed at the copies; named "NAME(Clone)", active as the original.</summary>
		internal static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject source = original is Component c ? c.gameObject : (GameObject)original;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			holdMessages++;
			GameObject copy;
			try {
				copy = CopyTree(source, null, map);
				foreach (KeyValuePair<Object, Object> pair in map) {
					if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
				}
			} finally {
				holdMessages--;
			}
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			if (copy.activeInHierarchy) Activate(copy);
			return original is Component ? map[original] : copy;
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map) {
			GameObject copy = new GameObject(source.name) { tag = source.tag, layer = source.layer };
			copy.activeSelfFlag = source.activeSelfFlag;
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			if (parent != null) {
				copy.transform.parent = parent;
				copy.transform.localPosition = source.transform.localPosition;
				copy.transform.localRotation = source.transform.localRotation;
			}
			foreach (Component component in source.components) {
				if (component is Transform) continue;
				Component added = (Component)Activator.CreateInstance(component.GetType());
				added.gameObject = copy;
				copy.components.Add(added);
				map[component] = added;
			}
			foreach (Transform child in source.transform.children) CopyTree(child.gameObject, copy.transform, map);
			return copy;
		}

		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map) {
			for (Type t = from.GetType(); t != null && t != typeof(Component); t = t.BaseType) {
				bool engineType = t.Assembly == typeof(Engine).Assembly;
				foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					// Script fields are copied only when public. In Unity, Instantiate also copies
					// private fields marked SerializeField, which stay at their defaults in these
					// clones.
					if (field.IsInitOnly || (!engineType && !field.IsPublic)) continue;
					if (t == typeof(Behaviour) && field.Name != "enabledFlag") continue;
					field.SetValue(to, Remap(field.GetValue(from), map));
				}
			}
		}

		static object Remap(object value, Dictionary<Object, Object> map) {
			if (value is Object obj && map.TryGetValue(obj, out Object mapped)) return mapped;
			if (value is Array array && typeof(Object).IsAssignableFrom(array.GetType().GetElementType())) {
				Array copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
				return copy;
			}
			return value;
		}

		/// <summary>
		/// Destruction is immediate and no OnDestroy is sent. Unity delays Object.Destroy until the
		/// end of the current frame and calls OnDestroy on components that were awake.
		/// </summary>
		internal static void Destroy(Object obj) {
			if (!obj) return;
			if (obj is GameObject go) {
				if (go.activeInHierarchy) Deactivate(go);
				foreach (Transform child in go.transform.children.ToArray()) Destroy(child.gameObject);
				if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
				foreach (Component component in go.components) component.destroyed = true;
				go.destroyed = true;
				objects.Remove(go);
			} else if (obj is Component component) {
				if (component is Behaviour behaviour) DisableBehaviour(behaviour);
				component.destroyed = true;
				component.gameObject.components.Remove(component);
			}
		}

		/// <summary>NGUI's click: OnPress(true), OnPress(false), then OnClick, sent to the active
		/// object of that name. Returns false when there is none.</summary>
		public static bool Click(string objectName) {
			GameObject target = Find(objectName);
			if (target == null) return false;
			target.SendMessage("OnPress", true);
			target.SendMessage("OnPress", false);
			target.SendMessage("OnClick");
			return true;
		}

		/// <summary>The first active object of that name, in creation order.</summary>
		public static GameObject Find(string objectName) {
			foreach (GameObject go in objects) {
				if (go.name == objectName && go.activeInHierarchy) return go;
			}
			return null;
		}

		public static IEnumerable<GameObject> ActiveObjects() {
			foreach (GameObject go in objects.ToArray()) {
				if (go.activeInHierarchy) yield return go;
			}
		}
	}
}
