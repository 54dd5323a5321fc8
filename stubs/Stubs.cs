// Stand-ins for the hosts these machines lack (Unity, Valheim, BepInEx) and for the two HarmonyX calls
// that Lib.Harmony lacks: only the members that the plug-ins and the example call, doing the work plainly.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
/// <summary>
/// Imitates only the Unity, Valheim, BepInEx and HarmonyX members that the code uses, keeping every
/// component in the static Object.Live list that lookups, raycasts and Destroy scan or edit.
/// </summary>
public class Character {
  public bool m_tamed;
  public bool IsTamed() => m_tamed;
}
public class Player : Character {
  public int m_removeRayMask;
  public Transform m_eye;
  public float m_maxPlaceDistance = 5;
  public bool RemovePiece() => true;
}
public class BaseAI {
  public Character m_character;
  public bool AvoidFire(float dt, Character moveToTarget, bool superAfraid) => superAfraid;
}
public class GameCamera : MonoBehaviour { public static GameCamera instance; }
public class ZNetScene {
  public static ZNetScene instance;
  public void Destroy(GameObject gameObject) => Object.Destroy(gameObject);
}
public class ZNetView : MonoBehaviour { public void ClaimOwnership() { } }
public class Piece : MonoBehaviour { public void DropResources() { } }
public class WearNTear : MonoBehaviour { public void Remove() => ZNetScene.instance.Destroy(gameObject); }
public class Heightmap : MonoBehaviour { }
public class TerrainModifier : MonoBehaviour {
  public bool m_playerModifiction, m_level, m_smooth;
  static void GetModifiers(Vector3 point, float range, List<TerrainModifier> modifiers, TerrainModifier ignore) =>
    modifiers.AddRange(Live.OfType<TerrainModifier>().Where(modifier => modifier != ignore && Vector3.Distance(point, modifier.transform.position) <= range));
}
namespace UnityEngine {
  public enum KeyCode { None, LeftShift }
  public static class Input {
    public static KeyCode HeldKey;
    public static bool GetKey(KeyCode key) => key == HeldKey;
  }
  public record struct Vector3(float x, float y, float z) {
    public static float Distance(Vector3 a, Vector3 b) => System.Numerics.Vector3.Distance(new(a.x, a.y, a.z), new(b.x, b.y, b.z));
  }
  public static class Mathf { public static float Max(float a, float b) => a > b ? a : b; }
  public class Object {
    public static List<Component> Live = new();
    public static implicit operator bool(Object unityObject) => unityObject != null;
    /// <summary>
    /// Removes the components at once, whereas Unity defers destruction to the end of the frame.
    /// </summary>
    public static void Destroy(GameObject gameObject) => Live.RemoveAll(component => component.gameObject == gameObject);
  }
  public class GameObject : Object {
    public Transform transform = new();
    public T AddComponent<T>() where T : Component, new() { var component = new T { gameObject = this }; Live.Add(component); return component; }
  }
  public class Transform { public Vector3 position, forward; }
  public class Component : Object {
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() where T : Component => Live.OfType<T>().FirstOrDefault(component => component.gameObject == gameObject);
    public T GetComponentInParent<T>() where T : Component => GetComponent<T>();
  }
  public class MonoBehaviour : Component { }
  public class Collider : Component { }
  public struct RaycastHit { public Vector3 point; public Collider collider; }
  public static class Physics {
    /// <summary>
    /// This stub ignores direction and layerMask and hits the collider nearest the origin, unlike
    /// Unity, which casts along the direction.
    /// </summary>
    public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask) {
      var collider = Object.Live.OfType<Collider>().MinBy(nearest => Vector3.Distance(origin, nearest.transform.position));
      hitInfo = new() { collider = collider, point = collider ? collider.transform.position : default };
      return collider && Vector3.Distance(origin, hitInfo.point) <= maxDistance;
    }
  }
}
namespace BepInEx {
  public class BepInPlugin : System.Attribute {
    public string Name;
    public BepInPlugin(string guid, string name, string version) => Name = name;
  }
  public class BaseUnityPlugin : MonoBehaviour {
    public Logging.ManualLogSource Logger => new(GetType().GetCustomAttribute<BepInPlugin>().Name);
    public ConfigFile Config = new();
  }
  public class ConfigFile { public ConfigEntry<T> Bind<T>(string section, string key, T defaultValue, string description) => new(defaultValue); }
  public record ConfigEntry<T>(T Value);
}
namespace BepInEx.Logging {
  public class ManualLogSource(string sourceName) { public void LogDebug(object data) => System.Console.WriteLine($"[Debug:{sourceName}] {data}"); }
}
namespace HarmonyLib {
  public static class HarmonyX {
    extension(Harmony harmony) {
      public static Harmony CreateAndPatchAll(System.Type type) { var created = new Harmony(type.FullName); created.CreateClassProcessor(type).Patch(); return created; }
      public void UnpatchSelf() => harmony.UnpatchAll(harmony.Id);
    }
  }
}
