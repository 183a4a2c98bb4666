// Stand-in for the Unity engine, not rebuilt here: one scene that gets frames and messages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using static System.Buffers.Binary.BinaryPrimitives;

namespace UnityEngine;

public enum RuntimePlatform { Android }
public enum TextureFormat { RGB24 }
public class AddComponentMenu : Attribute { public AddComponentMenu(string menu) {} }

public class Object {
	public static void print(object message) => Debug.Log(message);
	/// <summary>
	/// Activates the given object itself rather than a copy, unlike Unity, which clones it.
	/// </summary>
	public static void Instantiate(Object prefab) => ((GameObject)prefab).SetActive(true);
	/// <summary>
	/// Removes the object and sends OnDestroy at once, where Unity destroys it at the end of the
	/// frame.
	/// </summary>
	public static void Destroy(GameObject obj) { GameObject.scene.Remove(obj); obj.SendMessage("OnDestroy", null); }
}

public class GameObject : Object {
	public static List<GameObject> scene = new List<GameObject>();
	public string name, tag;
	public Transform transform;
	bool active = true, started;
	List<Component> parts = new List<Component>();
	public GameObject(string name, params Type[] components) {
		this.name = name;
		transform = AddComponent<Transform>();
		foreach (var t in components) AddComponent(t);
		scene.Add(this);
	}
	bool live => active && (transform.parent == null || transform.parent.gameObject.live);
	public void SetActive(bool value) => active = value;
	public static GameObject Find(string name) => scene.FirstOrDefault(g => g.live && g.name == name);
	public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
	public Component AddComponent(Type type) {
		var c = (Component)Activator.CreateInstance(type);
		c.gameObject = this;
		parts.Add(c);
		return c;
	}
	public T GetComponent<T>() => parts.OfType<T>().FirstOrDefault();
	public void SendMessage(string method, object argument) {
		foreach (var c in parts.ToList()) {
			var m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			m?.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { argument });
		}
	}
	public static void Frame() {
		foreach (var g in scene.ToList()) if (g.live && !g.started) { g.started = true; g.SendMessage("Start", null); }
		foreach (var g in scene.ToList()) if (g.live) g.SendMessage("Update", null);
	}
}

public class Component : Object {
	public GameObject gameObject;
	public string name { get => gameObject.name; set => gameObject.name = value; }
	public string tag => gameObject.tag;
	public Transform transform => gameObject.transform;
	public Rigidbody rigidbody => gameObject.GetComponent<Rigidbody>();
}
public class Transform : Component { public Transform parent; }
public class Collider : Component {}
public class Rigidbody : Component { public Vector3 velocity; }
public class Collision { public Transform transform; }
public class MonoBehaviour : Component {
	/// <summary>
	/// Runs the whole routine at once and ignores its yields, unlike Unity, which resumes it across
	/// frames.
	/// </summary>
	public void StartCoroutine(IEnumerator routine) { while (routine.MoveNext()) {} }
}

public struct Vector3 {
	public float x, y, z;
	public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
}

public static class Time {
	public static float timeScale = 1;
	public static float deltaTime => 0.02f * timeScale; // a fixed frame time
}
public static class Application {
	public static RuntimePlatform platform = RuntimePlatform.Android;
	public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
}
public static class Screen { public static int width = 800; }
public static class Debug { public static void Log(object message) => Console.WriteLine(message); }
public static class PlayerPrefs {
	/// <summary>
	/// Values live only in memory for this run, unlike Unity, which keeps them between runs.
	/// </summary>
	static Dictionary<string, int> ints = new Dictionary<string, int>();
	public static int GetInt(string key) => ints.GetValueOrDefault(key);
	public static void SetInt(string key, int value) => ints[key] = value;
}
public static class Resources { public static Object Load(string name) => GameObject.scene.First(g => g.name == name); }

public class Texture { public int width, height; }
public class Texture2D : Texture {
	public Texture2D(int width, int height, TextureFormat format, bool mipmap) { this.width = width; this.height = height; }
}
public class Material { public Texture mainTexture; }
public class Shader {}

// No network: http://host/path?query reads web/host/path beside the program.
public class WWW {
	public string text;
	byte[] bytes;
	public WWW(string url) {
		var uri = new Uri(url);
		bytes = File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "web", uri.Host + uri.AbsolutePath));
		text = System.Text.Encoding.UTF8.GetString(bytes);
	}
	public void LoadImageIntoTexture(Texture2D texture) {
		texture.width = ReadInt32BigEndian(bytes.AsSpan(16));
		texture.height = ReadInt32BigEndian(bytes.AsSpan(20));
	}
}
