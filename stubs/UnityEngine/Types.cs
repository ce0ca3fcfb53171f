// Stand-ins for the small Unity types the scripts use: values, components that only hold what a
// player would see (no rendering, sound output or physics simulation), logging, scene loading and
// resources.
using System;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static float Distance(Vector3 a, Vector3 b) => (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
        public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public static Color red => new Color(1, 0, 0);
        public static Color yellow => new Color(1, 0.92f, 0.016f);
        internal static Color white => new Color(1, 1, 1);
        public override string ToString() => $"RGBA({r:0.###}, {g:0.###}, {b:0.###}, {a:0.###})";
    }

    public struct LayerMask
    {
        public int value;
    }

    public class HideInInspector : Attribute { }

    public class Sprite : Object { }

    public class Material : Object
    {
        public Color color = Color.white;
    }

    public class MeshRenderer : Component
    {
        public Material material = new Material();
    }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public class GUIText : Behaviour
    {
        public string text = "";
    }

    /// <summary>Nothing animates: Play records the clip played last.</summary>
    public class Animation : Behaviour
    {
        public string lastPlayed;

        public void Play(string animation) => lastPlayed = animation;
    }

    /// <summary>No sound is made: Play marks the source as playing.</summary>
    public class AudioSource : Behaviour
    {
        public bool isPlaying;

        public void Play() => isPlaying = true;
    }

    public class AudioListener : Behaviour
    {
        public static float volume = 1;
    }

    public class CanvasGroup : Behaviour
    {
        float ownAlpha = 1;

        public float alpha { get { return ownAlpha; } set { ownAlpha = Math.Clamp(value, 0, 1); } }
        public bool interactable = true;
    }

    public class Collider : Component { }

    public static class Physics
    {
        /// <summary>The colliders on active objects whose position lies within radius.</summary>
        public static Collider[] OverlapSphere(Vector3 position, float radius) =>
            Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider>())
                .Where(c => Vector3.Distance(c.transform.position, position) <= radius).ToArray();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static void LoadLevel(string name) => Engine.PendingScene = name;
    }

    public class TextAsset : Object
    {
        public string text;
    }

    public static class Resources
    {
        /// <summary>Reads Resources/path.txt beside the built program.</summary>
        public static T Load<T>(string path) where T : Object =>
            new TextAsset { text = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt")) } as T;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadSceneAsync(string sceneName) => Engine.PendingScene = sceneName;
    }
}

// A namespace exists in a built assembly only through a type in it, so this one holds an empty one.
namespace UnityEngine.EventSystems
{
    internal static class Placeholder { }
}
