// Stand-in for the Unity engine's runtime services (time, screen, application, resources, text,
// renderers, sound): the members the game calls. What would reach the player's eyes or ears is
// recorded and printed instead.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    public static class Screen
    {
        public static int width { get; private set; } = 1280;
        public static int height { get; private set; } = 720;

        /// <summary>
        /// _fullscreen is ignored in this stub, unlike Unity, which switches full-screen mode by
        /// it.
        /// </summary>
        public static void SetResolution(int _width, int _height, bool _fullscreen)
        {
            width = _width;
            height = _height;
        }
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; } = string.Empty;
        public static string LastOpenedURL { get; private set; }
        public static bool IsQuit { get; internal set; }

        public static void OpenURL(string _url)
        {
            LastOpenedURL = _url;
            Debug.Log("OpenURL " + _url);
        }

        public static void Quit()
        {
            // This only raises IsQuit and logs, unlike a Unity player, which closes.
            IsQuit = true;
            Debug.Log("Quit");
        }
    }

    public static class Debug
    {
        public static void Log(object _message)
        {
            Console.WriteLine(_message);
        }
    }

    public class UnityException : Exception
    {
        public UnityException(string _message) : base(_message)
        {
        }
    }

    public static class Resources
    {
        /// <summary>
        /// Reads Resources/_path.* beside the program: a .prefab (one component type a line), a .txt
        /// text, or a sound; null when nothing is there.
        /// </summary>
        public static Object Load(string _path)
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(_path));
            string file = Directory.Exists(folder) ? Directory.GetFiles(folder, Path.GetFileName(_path) + ".*").FirstOrDefault() : null;
            string name = Path.GetFileName(_path);
            switch (Path.GetExtension(file ?? string.Empty))
            {
                case ".prefab":
                    // A prefab comes back as a Prefab, not the GameObject Unity returns, and only
                    // .wav counts as a sound, though Unity loads other audio formats too.
                    return new Prefab(name, File.ReadAllLines(file));
                case ".txt":
                    return new TextAsset { name = name, text = File.ReadAllText(file) };
                case ".wav":
                    return new AudioClip { name = name };
            }
            return null;
        }
    }

    internal sealed class Prefab : Object
    {
        private readonly string[] m_typeNames;

        public Prefab(string _name, string[] _typeNames)
        {
            name = _name;
            m_typeNames = _typeNames.Where(line => line.Trim().Length > 0).ToArray();
        }

        public GameObject Create()
        {
            IEnumerable<Type> types = m_typeNames.Select(typeName => AppDomain.CurrentDomain.GetAssemblies()
                .Select(assembly => assembly.GetType(typeName.Trim())).First(type => type != null));
            return Scene.BuildPrefab(name + "(Clone)", types);
        }
    }

    public class TextAsset : Object
    {
        public string text;
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip _clip)
        {
            Debug.Log("PlayOneShot " + _clip.name);
        }
    }

    public enum TextAnchor
    {
        UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight
    }

    public enum TextAlignment
    {
        Left, Center, Right
    }

    /// <summary>A text on the screen: position in viewport units plus a pixel offset.</summary>
    public class GUIText : Behaviour
    {
        public string text = string.Empty;
        public TextAnchor anchor;
        public TextAlignment alignment;
        public int fontSize;
        public float lineSpacing = 1f;
        public Color color = Color.white;
        public Vector2 pixelOffset;

        /// <summary>The pixel rectangle from the position, the longest line and the font size.</summary>
        public Rect GetScreenRect()
        {
            string[] lines = text.Split('\n');
            // The width is half the font size per character of the longest line, and anchor and
            // alignment go unused, unlike Unity, which measures glyphs and places the rectangle by
            // the anchor; "ab\nxyz" at size 20 gives 30 by 40.
            return new Rect(transform.position.x * Screen.width + pixelOffset.x,
                            transform.position.y * Screen.height + pixelOffset.y,
                            lines.Max(line => line.Length) * fontSize * 0.5f,
                            lines.Length * fontSize * lineSpacing);
        }
    }

    public class Renderer : Component
    {
        public Material material { get; } = new Material();
    }

    public class Material
    {
        private readonly Dictionary<string, Vector2> m_offsets = new Dictionary<string, Vector2>();
        private readonly Dictionary<string, Vector2> m_scales = new Dictionary<string, Vector2>();

        public void SetTextureOffset(string _name, Vector2 _offset) => m_offsets[_name] = _offset;
        public Vector2 GetTextureOffset(string _name) => m_offsets.GetValueOrDefault(_name);
        public void SetTextureScale(string _name, Vector2 _scale) => m_scales[_name] = _scale;
        public Vector2 GetTextureScale(string _name) => m_scales.GetValueOrDefault(_name, new Vector2(1f, 1f));
    }

    /// <summary>Editor-only drawing: nothing to do at run time.</summary>
    public static class Gizmos
    {
        public static Color color { get; set; }

        public static void DrawLine(Vector3 _from, Vector3 _to)
        {
        }
    }
}
