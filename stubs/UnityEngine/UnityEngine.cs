// A plain stand-in for Unity, not the engine: what src/ calls and the start in example/ needs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine;

public record struct Vector3(float x, float y, float z)
{
  public static Vector3 right => new(1, 0, 0);
  public static Vector3 forward => new(0, 0, 1);
  public float sqrMagnitude => x * x + y * y + z * z;
  public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
  public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
  public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
}

public struct Quaternion
{
  public static Quaternion identity;
}

public static class Random
{
  public static float value => System.Random.Shared.NextSingle();
  public static float Range(float min, float max) => min + value * (max - min);
  public static int Range(int min, int max) => System.Random.Shared.Next(min, max);
}

public static class Time
{
  public static float deltaTime, time, timeScale = 1;
}

public static class PlayerPrefs
{
  public static int GetInt(string key) => File.Exists("PlayerPrefs." + key) ? int.Parse(File.ReadAllText("PlayerPrefs." + key)) : 0;
  public static void SetInt(string key, int value) => File.WriteAllText("PlayerPrefs." + key, value.ToString());
}

public static class Application
{
  // Not Unity's: the start's scene builder.
  public static Action load;
  public static void LoadLevel(int index) => load();
}

public enum TouchPhase { Began, Ended, Canceled }

public record struct Touch(Vector3 position, TouchPhase phase, int fingerId);

public static class Input
{
  public static Touch[] touches = { };
  public static int touchCount => touches.Length;
}

public class Object
{
  public string name;

  /// <summary>
  /// The rotation argument is not applied to the copy in this stub, unlike Unity, which gives the
  /// clone that rotation.
  /// </summary>
  public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
  {
    var copy = new GameObject(original.name);
    copy.transform.position = position;
    foreach (var c in original.components.Skip(1)) copy.Add((Component)c.MemberwiseClone());
    foreach (var child in original.transform.children) Instantiate(child.gameObject, child.localPosition, rotation).transform.SetParent(copy.transform);
    return copy;
  }

  public static void Destroy(GameObject obj)
  {
    // The object leaves the scene at once here, unlike Unity, which destroys it only after the
    // current frame's updates.
    GameObject.scene.Remove(obj);
    obj.transform.children.ForEach(c => Destroy(c.gameObject));
  }
}

public class GameObject : Object
{
  public static List<GameObject> scene = new();
  public string tag;
  public bool activeSelf = true;
  public List<Component> components = new();
  public Transform transform;

  public GameObject(string name)
  {
    this.name = name;
    transform = AddComponent<Transform>();
    scene.Add(this);
  }

  public bool activeInHierarchy => activeSelf && transform.parent?.gameObject.activeInHierarchy != false;
  public void SetActive(bool value) => activeSelf = value;
  public T AddComponent<T>() where T : Component, new() => (T)Add(new T());
  public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
  public static GameObject Find(string name) => scene.FirstOrDefault(g => g.activeInHierarchy && g.name == name);
  public static GameObject FindWithTag(string tag) => scene.FirstOrDefault(g => g.activeInHierarchy && g.tag == tag);

  internal Component Add(Component c)
  {
    c.gameObject = this;
    components.Add(c);
    return c;
  }
}

public class Component : Object
{
  public GameObject gameObject;
  public Transform transform => gameObject.transform;
  public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Transform : Component
{
  public Vector3 localPosition, eulerAngles;
  public Transform parent;
  public List<Transform> children = new();

  public Vector3 position
  {
    // Parent rotation and scale are ignored here, unlike Unity, whose world position applies them.
    get => parent == null ? localPosition : parent.position + localPosition;
    set => localPosition = parent == null ? value : value - parent.position;
  }

  public void SetParent(Transform p)
  {
    // The local position is kept, so the world position shifts, unlike Unity's SetParent, which by
    // default keeps the world position. The transform also stays in any earlier parent's children.
    parent = p;
    p?.children.Add(this);
  }

  public Transform Find(string name) => children.FirstOrDefault(c => c.gameObject.name == name);
  public void Translate(Vector3 translation) => position += translation;
  public void Rotate(Vector3 eulers) => eulerAngles += eulers;
}

public class MonoBehaviour : Component
{
  internal bool started;
  internal string repeating;
  internal float next, rate;
  /// <summary>
  /// A behaviour holds one repeating call, and a second call replaces it, unlike Unity, which can
  /// run several.
  /// </summary>
  public void InvokeRepeating(string methodName, float time, float repeatRate) => (repeating, next, rate) = (methodName, Time.time + time, repeatRate);
  public static void print(object message) => Console.WriteLine(message);
}

public class Collider : Component
{
  public Vector3 size = new(1, 1, 1);

  // A ray is a box of no width along its path.
  public bool Overlaps(Vector3 center, Vector3 box)
  {
    var d = transform.position - center;
    return Math.Abs(d.x) * 2 <= size.x + box.x && Math.Abs(d.y) * 2 <= size.y + box.y && Math.Abs(d.z) * 2 <= size.z + box.z;
  }
}

public class Rigidbody : Component
{
  public Vector3 velocity;
  internal List<Collider> touching = new();
}

public class TextMesh : Component
{
  public string text;
}

public class Animation : Component
{
  public string playing;
  public void Play(string animation) => playing = animation;
}

public record struct Ray(Vector3 origin, Vector3 direction);
public record struct RaycastHit(Collider collider);

// 800 x 480 pixels, 100 a unit, centred on the camera, looking along +z.
public class Camera : Component
{
  public static Camera main => GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>();
  public Ray ScreenPointToRay(Vector3 pos) => new Ray(transform.position + new Vector3(pos.x - 400, pos.y - 240, 0) * 0.01f, Vector3.forward);
}

public static class Physics
{
  public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
  {
    var path = ray.direction * maxDistance;
    hitInfo = new RaycastHit(Engine.Active<Collider>().Where(c => c.Overlaps(ray.origin + path * 0.5f, path)).MinBy(c => (c.transform.position - ray.origin).sqrMagnitude));
    return hitInfo.collider != null;
  }
}

// Not Unity's: a frame of the engine's loop, 60 a second.
public static class Engine
{
  internal static List<T> Active<T>() => GameObject.scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToList();

  public static void Step()
  {
    Time.deltaTime = Time.timeScale / 60;
    Time.time += Time.deltaTime;
    Starts();
    foreach (var b in Active<MonoBehaviour>().Where(b => b.repeating != null && b.next <= Time.time))
    {
      b.next += b.rate;
      Call(b, b.repeating);
    }

    foreach (var body in Active<Rigidbody>())
    {
      body.velocity += new Vector3(0, -9.81f, 0) * Time.deltaTime;
      body.transform.position += body.velocity * Time.deltaTime;
      var own = body.GetComponent<Collider>();
      var now = Active<Collider>().Where(c => c != own && own.Overlaps(c.transform.position, c.size)).ToList();
      foreach (var b in now.Except(body.touching).SelectMany(c => c.gameObject.components.OfType<MonoBehaviour>())) Call(b, "OnTriggerEnter", own);
      body.touching = now;
    }

    foreach (var method in new[] { "Update", "LateUpdate" }) Active<MonoBehaviour>().Where(b => b.started).ToList().ForEach(b => Call(b, method));
    // A scene loaded in this frame starts before it is shown.
    Starts();
  }

  static void Starts()
  {
    foreach (var b in Active<MonoBehaviour>().Where(b => !b.started))
    {
      b.started = true;
      Call(b, "Start");
    }
  }

  static void Call(MonoBehaviour b, string method, params object[] args) => b.GetType().GetMethod(method)?.Invoke(b, args);
}
