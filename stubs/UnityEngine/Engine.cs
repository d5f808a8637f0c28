// Stand-in for the Unity engine, not the engine: screen, GUI, audio, input, cursor, assets and a
// plain renderer, with only the members that src/ calls. What they draw or play goes nowhere.
using System;
using System.IO;
using System.Linq;
using System.Net;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Class)]
    public class ExecuteInEditMode : Attribute
    {
    }

    public static class Screen
    {
        public static int width = 1920;
        public static int height = 1080;
    }

    public enum TextAnchor
    {
        UpperLeft,
        MiddleCenter,
        LowerCenter
    }

    public class GUIStyleState
    {
        public Color textColor;
    }

    public class GUIStyle
    {
        public TextAnchor alignment;
        public int fontSize;
        public GUIStyleState normal = new GUIStyleState();
    }

    public static class GUI
    {
        // Adds the text to the frame's labels, which the host reads.
        public static void Label(Rect position, string text, GUIStyle style)
        {
            Host.labels.Add(text);
        }
    }

    public static class AudioListener
    {
        public static float volume = 1;
        public static bool pause;
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public enum KeyCode
    {
        C, D, G, M, N, P, S, W,
        LeftShift, RightShift, LeftControl, RightControl
    }

    public static class Input
    {
        // A key let go in this frame still counts as held in it.
        public static bool GetKey(KeyCode key)
        {
            return Host.held.Contains(key) || Host.released.Contains(key);
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return Host.released.Contains(key);
        }
    }

    public enum CursorMode
    {
        Auto
    }

    public static class Cursor
    {
        public static bool visible;
        // The icon set last, for the host to read.
        public static Texture2D texture { get; private set; }

        public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode)
        {
            Cursor.texture = texture;
        }
    }

    public static class WWW
    {
        public static string UnEscapeURL(string s)
        {
            return WebUtility.UrlDecode(s);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogException(Exception exception)
        {
            Console.Error.WriteLine(exception);
        }
    }

    public class Canvas : Behaviour
    {
    }

    public class Camera : Behaviour
    {
        // The first enabled camera in the scene.
        public static Camera main
        {
            get { return Host.scripts<Camera>().FirstOrDefault(c => c.enabled); }
        }
    }

    public class Texture2D : Object
    {
        public int width, height;

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    public class Sprite : Object
    {
        public Texture2D texture;

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite { texture = texture };
        }
    }

    public class TextAsset : Object
    {
        public string text;

        public TextAsset(string text)
        {
            this.text = text;
        }
    }

    // A plain image in memory.
    public class RenderTexture : Object
    {
        public Color[] pixels;

        public RenderTexture(int width, int height)
        {
            pixels = new Color[width * height];
        }
    }

    public class Material : Object
    {
        public Color color;
    }

    public static class Graphics
    {
        // Writes the source into the destination, through the material's colour when there is one.
        public static void Blit(RenderTexture source, RenderTexture dest, Material mat)
        {
            for (int i = 0; i < source.pixels.Length; i++)
                dest.pixels[i] = mat == null ? source.pixels[i] : source.pixels[i] * mat.color;
        }
    }

    public static class Resources
    {
        public static Object Load(string path)
        {
            return Load(path, typeof(Object));
        }

        // An object the host registered under the path, else a file under Resources/ beside the
        // program: .txt gives a TextAsset, .png a blank Sprite.
        public static Object Load(string path, Type type)
        {
            Object found;
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            if (!Host.resources.TryGetValue(path, out found))
            {
                if (File.Exists(file + ".txt"))
                    found = new TextAsset(File.ReadAllText(file + ".txt"));
                else if (File.Exists(file + ".png"))
                    found = Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), new Vector2(0.5f, 0.5f));
            }
            return type.IsInstanceOfType(found) ? found : null;
        }
    }
}
