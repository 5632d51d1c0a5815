// Plain stand-in for Unity's engine (UnityEngine), not a rebuild: only what the game's scripts call,
// so that they run without Unity. What a player would see or hear is printed, one line each.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	// Plays Unity's loop: the scenes in build order, the live objects and one frame at a time.
	public static class Engine {
		public const float Step = 0.02f;
		public static (string name, Action build)[] scenes;
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static bool loading, quit;
		public static int frame;
		// The player's answer to the camera prompt: none until asked, then yes from the next frame on.
		public static AsyncOperation permission;

		public static void Log(string line){
			if(!loading) Console.WriteLine(line);
		}

		public static void Run(float seconds){
			for(int i = 0; i < Math.Round(seconds / Step); i++) Frame();
		}

		// Start where due, then FixedUpdate and Update, on components active at their turn; then
		// the coroutines whose wait is over.
		public static void Frame(){
			frame++;
			objects.RemoveAll(o => o.Gone);
			foreach(var message in new[]{ "Start", "FixedUpdate", "Update" }){
				foreach(var c in objects.SelectMany(o => o.components).ToList()){
					if(c.gameObject.activeInHierarchy && c.started == (message != "Start")){
						c.started = true;
						c.Send(message, null);
					}
				}
			}
			foreach(var c in objects.SelectMany(o => o.components).Where(c => c.gameObject.activeInHierarchy).ToList()){
				c.routines.RemoveAll(r => !(r.Current is AsyncOperation { isDone: false }) && !r.MoveNext());
			}
		}
	}

	public class Object {
		public string name;
		internal bool destroyed;
		internal virtual bool Gone { get { return destroyed; } }

		// As in Unity, a destroyed object equals null and reads as false.
		public static bool operator ==(Object a, Object b){
			return a is null || a.Gone ? b is null || b.Gone : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b){ return !(a == b); }
		public static implicit operator bool(Object o){ return o != null; }

		public static void Destroy(Object obj){
			obj.destroyed = true;
			foreach(var c in obj is GameObject go ? go.components : new List<Component>{ obj as Component }){
				if(c is { awoken: true }) c.Send("OnDestroy", null);
			}
		}

		public static void DontDestroyOnLoad(Object target){
			(target is Component c ? c.gameObject : (GameObject)target).kept = true;
		}
	}

	public class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;
		public bool activeSelf { get; private set; } = true;
		public Transform transform;

		public GameObject(string name){
			this.name = name;
			transform = new Transform { gameObject = this, name = name };
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy { get { return !destroyed && activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); } }

		public T AddComponent<T>() where T : Component, new(){
			var c = new T { gameObject = this, name = name };
			components.Add(c);
			if(activeInHierarchy && !Engine.loading) c.Enable(true);
			return c;
		}

		public T GetComponent<T>() where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}

		public void SetActive(bool value){
			if(activeSelf == value) return;
			bool was = activeInHierarchy;
			activeSelf = value;
			Engine.Log(name + (value ? " shown" : " hidden"));
			if(was != activeInHierarchy && !Engine.loading) Propagate(value);
		}

		// OnEnable or OnDisable to this object's components and to those of its active children.
		internal void Propagate(bool on){
			foreach(var c in components.ToArray()) c.Enable(on);
			foreach(var child in transform.children.ToArray()){
				if(child.gameObject.activeSelf) child.gameObject.Propagate(on);
			}
		}

		public void SendMessage(string methodName, object value = null){
			bool received = false;
			foreach(var c in components.ToArray()) received |= c.Send(methodName, value);
			if(!received) Engine.Log("error: " + name + " has no " + methodName);
		}

		public static GameObject Find(string name){
			return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		internal bool awoken, started;
		internal readonly List<IEnumerator> routines = new List<IEnumerator>();
		internal override bool Gone { get { return destroyed || gameObject.destroyed; } }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}

		internal void Enable(bool on){
			if(on && !awoken){
				awoken = true;
				Send("Awake", null);
			}
			if(on || awoken) Send(on ? "OnEnable" : "OnDisable", null);
		}

		// Calls the named method whatever its access, the value turned into its parameter's type;
		// a method that returns an IEnumerator runs on as a coroutine.
		internal bool Send(string method, object value){
			var m = GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static);
			if(m == null) return false;
			var p = m.GetParameters();
			if(m.Invoke(m.IsStatic ? null : this, p.Length == 0 ? null : new[]{ Convert.ChangeType(value, p[0].ParameterType, CultureInfo.InvariantCulture) }) is IEnumerator routine && routine.MoveNext()) routines.Add(routine);
			return true;
		}
	}

	public class MonoBehaviour : Component {}

	public class Transform : Component {
		public Quaternion rotation;
		internal readonly List<Transform> children = new List<Transform>();
		Transform mParent;
		public Transform parent {
			get { return mParent; }
			set { mParent = value; value.children.Add(this); }
		}
	}

	public struct Quaternion {}
	public struct Color32 {}

	public enum UserAuthorization { WebCam }

	// What a coroutine waits for; done from the frame it names.
	public class AsyncOperation {
		internal int doneAt;
		public bool isDone { get { return Engine.frame >= doneAt; } }
	}

	public static class Application {
		public static int loadedLevel;

		// Destroys what DontDestroyOnLoad did not keep, builds the scene, then wakes its objects.
		public static void LoadLevel(string name){
			int level = Array.FindIndex(Engine.scenes, s => s.name == name);
			if(level < 0) throw new ArgumentException("no scene " + name);
			foreach(var o in Engine.objects) if(!o.kept) Object.Destroy(o);
			Engine.objects.RemoveAll(o => o.Gone);
			loadedLevel = level;
			Engine.Log("scene " + name);
			int first = Engine.objects.Count;
			Engine.loading = true;
			Engine.scenes[level].build();
			Engine.loading = false;
			foreach(var o in Engine.objects.Skip(first).ToList()){
				if(o.transform.parent is null && o.activeSelf) o.Propagate(true);
			}
		}

		public static void Quit(){
			Engine.quit = true;
			Engine.Log("quit");
		}

		public static void OpenURL(string url){ Engine.Log("open " + url); }
		public static AsyncOperation RequestUserAuthorization(UserAuthorization mode){
			return Engine.permission ??= new AsyncOperation { doneAt = Engine.frame + 1 };
		}

		public static bool HasUserAuthorization(UserAuthorization mode){ return Engine.permission is { isDone: true }; }
	}

	// Ints kept in a plain file, whose path the PLAYERPREFS setting gives, so they last between runs.
	public static class PlayerPrefs {
		public static string path = Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "playerprefs.txt";

		static Dictionary<string, int> Load(){
			return File.Exists(path) ? File.ReadAllLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();
		}

		public static int GetInt(string key, int defaultValue = 0){
			return Load().TryGetValue(key, out var value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value){
			var all = Load();
			all[key] = value;
			File.WriteAllLines(path, all.Select(p => p.Key + "=" + p.Value));
		}
	}

	public static class Debug {
		public static void LogError(object message){ Engine.Log("error: " + message); }
	}

	public class AudioClip : Object {}
	public class Sprite : Object {}
	public class Texture : Object {}

	public class Material : Object {
		public Texture mainTexture;
	}

	public class AudioSource : Component {
		public float spatialBlend;
		public void PlayOneShot(AudioClip clip){ Engine.Log("sound " + clip.name); }
	}

	public static class Time {
		public static float deltaTime { get { return Engine.Step; } }
	}

	public static class AudioListener {
		public static float volume = 1;
	}

	public struct WebCamDevice {
		public string name;
	}

	// One stand-in camera, which a test may take away; what it plays is only said.
	public class WebCamTexture : Texture {
		public static WebCamDevice[] devices = { new WebCamDevice { name = "camera" } };
		public bool isPlaying { get; private set; }

		public WebCamTexture(string deviceName, int requestedWidth, int requestedHeight, int requestedFPS){
			name = deviceName;
		}

		public void Play(){
			isPlaying = true;
			Engine.Log("webcam " + name + " playing");
		}

		public void Stop(){
			isPlaying = false;
			Engine.Log("webcam stopped");
		}
	}

	public class HideInInspector : Attribute {}
	public class SerializeField : Attribute {}
}
