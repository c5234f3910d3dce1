// Stand-in for the Unity engine: objects and components, with only the members that src/ and the
// host call. Physics and rendering are not simulated: the host sets what the engine would compute
// (wheel rpm, ground hits, velocity) and calls the scripts' messages.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

public class Object {
	public string name;
	public static implicit operator bool(Object o) => (object)o != null;
	/// <summary>A copy of the GameObject original (its name with "(Clone)", its tag), placed in the level.</summary>
	public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
		GameObject copy = new GameObject(original.name + "(Clone)") { tag = ((GameObject)original).tag };
		copy.transform.position = position;
		copy.transform.rotation = rotation;
		return copy;
	}
}

public class GameObject : Object {
	internal static List<GameObject> level = new List<GameObject>();
	readonly List<Component> components = new List<Component>();
	public string tag = "Untagged";
	public Transform transform;
	public GameObject(string name) { this.name = name; transform = AddComponent<Transform>(); level.Add(this); }
	public T AddComponent<T>() where T : Component, new() { T c = new T(); c.gameObject = this; components.Add(c); return c; }
	public T GetComponent<T>() where T : Component => (T)components.Find(c => c is T);
	public Component GetComponent(string type) => components.Find(c => c.GetType().Name == type);
	public static GameObject Find(string name) => level.Find(o => o.name == name);
	public static GameObject FindWithTag(string tag) => level.Find(o => o.tag == tag);
	public Renderer renderer => GetComponent<Renderer>();
	public AudioSource audio => GetComponent<AudioSource>();
}

public class Component : Object {
	public GameObject gameObject;
	public Transform transform => gameObject.transform;
	public Rigidbody rigidbody => gameObject.GetComponent<Rigidbody>();
	public Renderer renderer => gameObject.renderer;
	public AudioSource audio => gameObject.audio;
	public GUITexture guiTexture => gameObject.GetComponent<GUITexture>();
}

public class Transform : Component {
	Vector3 place;
	Transform holder;
	readonly List<Transform> children = new List<Transform>();
	public Quaternion rotation = Quaternion.identity;
	/// <summary>The position in the world; moving it moves the children with it.</summary>
	public Vector3 position { get => place; set { foreach (Transform child in children) child.position += value - place; place = value; } }
	public Transform parent { get => holder; set { holder = value; value.children.Add(this); } }
	public int childCount => children.Count;
	public Transform GetChild(int index) => children[index];
	public Vector3 up => rotation * Vector3.up;
	public Vector3 TransformPoint(Vector3 point) => position + rotation * point;
}

public class MonoBehaviour : Component {
	/// <summary>Runs the routine to its first yield at once; it resumes after each WaitForSeconds of scaled time.</summary>
	public void StartCoroutine(IEnumerator routine) {
		if (routine.MoveNext()) Time.After(((WaitForSeconds)routine.Current).seconds, () => StartCoroutine(routine));
	}
	/// <summary>Calls the named method after time, then every repeatRate seconds of scaled time.</summary>
	public void InvokeRepeating(string methodName, float time, float repeatRate) {
		MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		Time.After(time, () => { method.Invoke(this, null); InvokeRepeating(methodName, repeatRate, repeatRate); });
	}
}

public class WaitForSeconds {
	public float seconds;
	public WaitForSeconds(float seconds) { this.seconds = seconds; }
}

public class Rigidbody : Component { public Vector3 centerOfMass, velocity; public float drag; }
public class Renderer : Component { public Material sharedMaterial; }
public class AudioSource : Component { public float pitch = 1; public bool isPlaying; public void Play() { isPlaying = true; } }
public class Collider : Component { }
public class Collision { public GameObject gameObject; }
public class GUIText : Component { public string text; }
public class GUITexture : Component { public Texture texture; }
public class Material : Object { }
public class Texture : Object { }
public class Texture2D : Texture { }
public class Font : Object { }
public struct RaycastHit { public Vector3 point; }
public struct WheelHit { public float sidewaysSlip; public Vector3 point; }

public class WheelCollider : Collider {
	public float rpm, motorTorque, brakeTorque, steerAngle, radius, suspensionDistance;
	public Vector3 center;
	/// <summary>Set by the host where the engine's physics would: this step's contact with the ground, if any.</summary>
	public WheelHit? ground;
	public bool GetGroundHit(out WheelHit hit) { hit = ground ?? new WheelHit(); return ground.HasValue; }
}
}
