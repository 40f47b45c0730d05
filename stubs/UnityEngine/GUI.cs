// Stand-in for Unity's immediate-mode GUI: nothing is rendered; each control is recorded in the
// list of what the pass drew, and the host's click and typed text reach the controls under them.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class GUI
    {
        public record Drawn(string Kind, string Text, Rect Rect, bool On = false);

        internal static List<Drawn> drawing = new List<Drawn>();
        internal static List<Drawn> drawn = new List<Drawn>();
        internal static Vector2? click;
        internal static string typed;
        static Rect? focused;
        static bool replaceOnType;
        static GUISkin current;
        static readonly GUISkin defaultSkin = new GUISkin();

        public static GUISkin skin
        {
            get => current ?? defaultSkin;
            set => current = value;
        }

        internal static void EndPass()
        {
            (drawn, drawing) = (drawing, drawn);
            click = null;
            typed = null;
        }

        static bool Hit(string kind, string text, Rect position, bool on = false)
        {
            drawing.Add(new Drawn(kind, text, position, on));
            Vector2 point = click.GetValueOrDefault();
            // Points on the right and bottom edges count as hits here; Unity's Rect.Contains
            // leaves them out.
            if (click == null || point.x < position.x || point.y < position.y
                || point.x > position.x + position.width || point.y > position.y + position.height)
            {
                return false;
            }
            click = null;
            return true;
        }

        static string Field(string kind, Rect position, string text, string shown)
        {
            if (Hit(kind, shown, position))
            {
                focused = position;
                replaceOnType = true;
            }
            if (focused == position && typed != null)
            {
                text = replaceOnType ? typed : text + typed;
                replaceOnType = false;
                typed = null;
            }
            return text;
        }

        public static void Box(Rect position, string text)
        {
            drawing.Add(new Drawn("Box", text, position));
        }

        public static void Box(Rect position, Texture image, GUIStyle style)
        {
            // Only the texture's name is recorded and the style is ignored, unlike Unity, which
            // draws both.
            Box(position, image?.name);
        }

        public static void Label(Rect position, string text)
        {
            drawing.Add(new Drawn("Label", text, position));
        }

        public static void Label(Rect position, string text, GUIStyle style)
        {
            // The style is ignored here; Unity lays out and draws the label with it.
            Label(position, text);
        }

        public static bool Button(Rect position, string text)
        {
            return Hit("Button", text, position);
        }

        public static bool Button(Rect position, string text, GUIStyle style)
        {
            // The style argument is ignored here; Unity draws the button with it.
            return Hit("Button", text, position);
        }

        public static bool Button(Rect position, Texture image, GUIStyle style)
        {
            return Hit("Button", image?.name, position);
        }

        public static bool Toggle(Rect position, bool value, string text, GUIStyle style)
        {
            return Hit("Toggle", text, position, value) ? !value : value;
        }

        public static string TextField(Rect position, string text)
        {
            return Field("TextField", position, text, text);
        }

        public static string PasswordField(Rect position, string password, char maskChar)
        {
            return Field("PasswordField", position, password, new string(maskChar, password.Length));
        }
    }

    public class GUIStyle
    {
        public static GUIStyle none { get; } = new GUIStyle();
        public TextAnchor alignment;
        public Vector2 contentOffset;
        public GUIStyleState normal = new GUIStyleState();
        public GUIStyleState active = new GUIStyleState();
        public GUIStyleState onNormal = new GUIStyleState();
        public int fontSize;
    }

    public class GUIStyleState
    {
        public Color textColor;
        public Texture2D background;
    }

    public class GUISkin : Object
    {
        public GUISettings settings = new GUISettings();
    }

    public class GUISettings
    {
        public Color cursorColor;
    }
}
