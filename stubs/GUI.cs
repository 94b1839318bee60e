// Stand-in for Unity's immediate-mode GUI: nothing is drawn; each call is kept in the frame's list, and a
// button reports the host's click of this frame when the click lies in its rect.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class GUI
    {
        public static GUISkin skin;
        public static List<(string what, Rect rect)> drawn = new List<(string, Rect)>();
        public static Vector3? click;

        public static void DrawTexture(Rect rect, Texture image) => drawn.Add(("" + image, rect));
        public static void Label(Rect rect, string text, GUIStyle style) => drawn.Add(("\"" + text + "\"", rect));

        public static bool Button(Rect rect, string text, GUIStyle style)
        {
            drawn.Add(("[" + style.name + "]", rect));
            return click is Vector3 at && rect.Contains(at);
        }
    }

    public class GUISkin
    {
        public GUIStyle[] customStyles;
    }

    public class GUIStyle
    {
        public string name;
        public int fontSize;
    }

    public class Texture : Object
    {
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        public bool Contains(Vector3 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
    }
}
